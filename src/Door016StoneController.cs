using UnityEngine;

/// <summary>
/// Holds the tapped sequence and checks it prefix by prefix against validValue first, then against
/// validValue1 or validValue2.
/// </summary>
public class Door016StoneController : MonoBehaviour {

	public string validValue; // Правильный ряд
	public string validValue1; // Правильный ряд
	public string validValue2; // Правильный ряд
	public string currentValue; // Текущий ряд
	public Door016Stone[] stones;
	public RoomController controller;

	private bool isFirst;
	private bool firstPass;
	private bool isUsed;
	public GameObject switchLevelRegion;
	private GameManager gameManager;

	void Start () {
		currentValue = string.Empty;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	
	}
	
	/// <summary>
	/// Appends one value per tap. A mismatched prefix clears the row and calls Wrong; a full match
	/// moves on to the next phase.
	/// </summary>
	public void PutValue(string value) {
		// Складываем ряд
		currentValue += value;
		// Если не первый проход
		if (isFirst == false) {
			// Проверяем первый ряд камней
			// Если ряд не совпадает
			if (validValue.Substring(0, currentValue.Length).Equals(currentValue) == false) {
				// Обнуляем ряд
				currentValue = string.Empty;
				// Неверный ряд
				Wrong();
			}
			// Иначе если ряд полностью совпал
			else if (validValue.Equals(currentValue)) {
				// Первый проход равен true
				isFirst = true;
			}
		}
		// Если первый проход
		else {
			// Если нажат 4 камень
			if (value == "4" && isUsed == false) {
				// Первый проход true
				firstPass = true;
				// Редактируем последнее состояние камня
				stones[3].switcher = 0;
				// Второй раз будет 0
				stones[3].sw = 0;
			}
			// Иначе 
			else {
				// Редактируем последнее состояние камня
				stones[3].switcher = 1;
				// Отдаем переменной 1, чтобы после ошибки возвращалось первоначальное состояние
				stones[3].sw = 1;
			}
			// Если камень 4 нажат
			// Выключаем камень 4
			isUsed = true;
			// Если первый проход - true
			if (firstPass) {
				// Проверка на первый полный проход
				if (validValue1.Substring(0, currentValue.Length).Equals(currentValue) == false) {
					// Обнуляем ряд
					currentValue = string.Empty;
					// Неверный ряд
					Wrong();
				}
				else if (validValue1.Equals(currentValue)) {
					// Открываем дверь
					OpenThisDoor();
				}
			} else {
				// Если второй проход не равен
				if (validValue2.Substring(0, currentValue.Length).Equals(currentValue) == false) {
					// Обнуляем ряд
					currentValue = string.Empty;
					// Неверный ряд
					Wrong();
				}
				// Иначе
				else if (validValue2.Equals(currentValue)) {
					// Открываем дверь
					OpenThisDoor();
				}
			}
		}
		// Очередной кадр обучения
		if (currentValue.Length < validValue1.Length)
			controller.tutorialAnimator.SetInteger("State", int.Parse(validValue1.Substring(currentValue.Length, 1)));
	}

	/// <summary>
	/// Clears both phases, shows every stone as wrong and locks the colliders for one second before
	/// Delay gives them back.
	/// </summary>
	private void Wrong() {
		// Убираем проходы
		isFirst = false;
		isUsed = false;
		firstPass = false;
		// Выключаем
		foreach (Door016Stone st in stones) {
			LeanTween.alpha(st.gameObject, 0, 0.3f);
			LeanTween.alpha(st.subStone, 1, 0.2f);
			st.GetComponent<Collider>().enabled = false;
		}
		// Обнуляем ряд
		currentValue = string.Empty;
		// Ждем немного
		Invoke("Delay", 1f);
	}

	private void Delay() {
		AudioSource.PlayClipAtPoint(gameManager.sndWater, Vector3.zero);
		// Включаем
		foreach (Door016Stone st in stones) {
			LeanTween.alpha(st.gameObject, 1, 0.2f);
			LeanTween.alpha(st.subStone, 0, 0.3f);
			// Puts every stone back at its reset step, including the stone 4 override set during
			// phase two.
			st.switcher = st.sw;
			st.GetComponent<Collider>().enabled = true;
		}
	}

	// Открыть эту дверь
	private void OpenThisDoor() {
		// Выключаем путь
		foreach (Door016Stone st in stones) {
			st.GetComponent<Collider>().enabled = false;
			LeanTween.alpha(st.gameObject, 0, 0.3f);
			LeanTween.alpha(st.subStone, 1, 0.2f);
		}
		// Перемещаем триггер для переключения уровня
		switchLevelRegion.transform.localPosition = new Vector3(0, 0, -2);
		// Открываем дверь
		controller.OpenDoor();
		// Only ever raises the saved room ID.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 17) {
			// Сохраняем какая последняя выбранная комната
			PlayerPrefs.SetInt("LastOpenedRoomID", 17);
		}
		PlayerPrefs.SetInt("Room017State", 1);
		// Сохраняем настройки
		PlayerPrefs.Save();
		// Отключаем скрипт
		this.enabled = false;
	}


}
