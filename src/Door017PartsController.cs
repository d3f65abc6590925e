using UnityEngine;

/// <summary>
/// Advances the tutorial as parts 0 to 4 are collected in order, and opens the door once all five
/// are active.
/// </summary>
public class Door017PartsController : MonoBehaviour {

	public GameObject[] parts;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject shiny;
	public GameObject switchLevelRegion;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Expects at least five parts. Only a chain from part 0 counts: with part 0 missing the frame
	/// is 2 whatever else is collected.
	/// </summary>
	public void CheckParts() {
		// Если первая часть собрана
		if (parts[0].activeSelf) {
			// 5 кадр
			controller.tutorialAnimator.SetInteger("State", 4);
			// Если вторая часть собрана
			if (parts[1].activeSelf) {
				// 6 кадр
				controller.tutorialAnimator.SetInteger("State", 5);
				// Если третья часть собрана
				if (parts[2].activeSelf) {
					// 7 кадр
					controller.tutorialAnimator.SetInteger("State", 6);
					// Если четвертая часть собрана
					if (parts[3].activeSelf) {
						// 8 кадр
						controller.tutorialAnimator.SetInteger("State", 7);
						// Если пятая часть собрана
						if (parts[4].activeSelf) {
							// 1 кадр, т.е. выключаем
							controller.tutorialAnimator.SetInteger("State", 0);
							// Делаем амулет видимым
							LeanTween.alpha(shiny, 1, 1).setOnComplete(() => {
								// Открываем дверь
								OpenThisDoor();
							});

						}
					}
				}
			}
		} else {
			// 3 кадр
			controller.tutorialAnimator.SetInteger("State", 2);
		}
	}

	/// <summary>
	/// The trigger here goes to z -3 rather than -2. Only ever raises the saved room ID.
	/// </summary>
	private void OpenThisDoor() {
		
		// Перемещаем триггер для переключения уровня
		switchLevelRegion.transform.localPosition = new Vector3(0, 0, -3);
		// Открываем дверь
		controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 18) {
			// Сохраняем какая последняя выбранная комната
			PlayerPrefs.SetInt("LastOpenedRoomID", 18);
		}
		PlayerPrefs.SetInt("Room018State", 1);
		// Сохраняем настройки
		PlayerPrefs.Save();
		// Отключаем скрипт
		this.enabled = false;
	}
}
