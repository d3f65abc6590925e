using UnityEngine;

/// <summary>
/// Checks both locks' digits after every change. isShow is shared so only one lock can be out at a
/// time.
/// </summary>
public class Door018LockController : MonoBehaviour {

	public bool isShow;
	public Door018Lock leftLock;
	public Door018Lock rightLock;
	private GameManager gameManager;
	public RoomController controller;
	public Door018Butterfly[] butterfly;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// The tutorial runs first so that a correct code overrides its frame with 0.
	/// </summary>
	public void CheckCode() {
		// Проверяем обучение
		Tutorial();
		// Если в левом замке код 6 2 3 и в правом замке код 3 2 6, тогда код верный
		if (leftLock.numbers[0].GetComponent<Door018Number>().switcher == 6 && leftLock.numbers[1].GetComponent<Door018Number>().switcher == 2 &&
			leftLock.numbers[2].GetComponent<Door018Number>().switcher == 3 && rightLock.numbers[0].GetComponent<Door018Number>().switcher == 3 &&
			rightLock.numbers[1].GetComponent<Door018Number>().switcher == 2 && rightLock.numbers[2].GetComponent<Door018Number>().switcher == 6) {

			// После открытия выключаем обучение
			controller.tutorialAnimator.SetInteger("State", 0);

			// Убираем замки
			leftLock.HideLock();
			// Both locks are hidden, but HideLock acts only while isShow is true, so only the lock
			// now shown actually moves.
			rightLock.HideLock();
			// Выключаем коллайдеры замков
			foreach (GameObject lo in leftLock.locks) {
				lo.GetComponent<Collider>().enabled = false;
			}
			// Убираем бабочек
			foreach (Door018Butterfly but in butterfly) {
				but.MoveButterfly();
			}
			// Открываем дверь
			OpenThisDoor();
		}
	}

	private void OpenThisDoor() {
		// Открываем дверь
		controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 19) {
			// Сохраняем какая последняя выбранная комната
			PlayerPrefs.SetInt("LastOpenedRoomID", 19);
		}
		PlayerPrefs.SetInt("Room019State", 1);
		// Сохраняем настройки
		PlayerPrefs.Save();
		// Отключаем скрипт
		this.enabled = false;
	}

	// Обучение
	private void Tutorial() {
		// Левый замок
		if (leftLock.transform.localPosition.x > -2) {
			// Если первая цифра 6
			if (leftLock.numbers[0].GetComponent<Door018Number>().switcher == 6) {
				// Третий кадр
				controller.tutorialAnimator.SetInteger("State", 5);
				// Если вторая цифра 2
				if (leftLock.numbers[1].GetComponent<Door018Number>().switcher == 2) {
					// Шестой кадр
					controller.tutorialAnimator.SetInteger("State", 6);
					// Если третяя  цифра 3
					if (leftLock.numbers[2].GetComponent<Door018Number>().switcher == 3) {
						// Решен
						controller.tutorialAnimator.SetInteger("State", 3);
					}
				}
			} else {
				// Иначе пятый кадр
				controller.tutorialAnimator.SetInteger("State", 4);
			}
		}
		// Правый замок
		else if (rightLock.transform.localPosition.x < 2) {
			// Если первая цифра 3
			if (rightLock.numbers[0].GetComponent<Door018Number>().switcher == 3) {
				// Третий кадр
				controller.tutorialAnimator.SetInteger("State", 5);
				// Если вторая цифра 2
				if (rightLock.numbers[1].GetComponent<Door018Number>().switcher == 2) {
					// Шестой кадр
					controller.tutorialAnimator.SetInteger("State", 6);
					// Если третяя  цифра 6
					if (rightLock.numbers[2].GetComponent<Door018Number>().switcher == 6) {
						// Решен
						controller.tutorialAnimator.SetInteger("State", 3);
					}
				}
			} else {
				// Иначе пятый кадр
				controller.tutorialAnimator.SetInteger("State", 4);
			}
		}
	}
}
