using UnityEngine;

/// <summary>
/// Checks whether all four butterflies in the lamp are sitting and the lamp top has been placed,
/// then opens the door to room 16. Expects butterFly to hold at least four entries.
/// </summary>
public partial class Door015ButterflyController : MonoBehaviour {

	public Door015Butterfly[] butterFly;
	public GameObject topLamp;
	public GameObject switchLevelRegion;
	public GameObject glow;
	public GameObject lampItem;
	public RoomController controller;

	private GameManager gameManager;


	/// <summary>
	/// The GameManager tag must exist in the scene, or this lookup throws before any click is
	/// handled.
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// Вызываем после клика на любую бабочку
	public void CheckButterfly() {
		// Если все бабочки сели
		if (butterFly[0].inLamp && butterFly[1].inLamp && butterFly[2].inLamp && butterFly[3].inLamp && gameManager.GetDoorState() == 0) {
			// Берем выбранный предмет
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			// Если не равно null и выбранный предмет, верхняя часть лампы
			if (item != null && item.name.Equals("TopLamp")) {
				// Удаляем выбранный предмет из ячейки
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// Проигрываем звук
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
				// Включаем верхнюю часть лампы
				topLamp.SetActive(true);
				// Открываем дверь
				OpenThisDoor();
			}
		}	
	}

	/// <summary>
	/// Picks the tutorial frame from how many butterflies sit, in array order. A later butterfly
	/// sitting has no effect while an earlier one is not down.
	/// </summary>
	public void Tutorial() {
		// Если первая бабочка сидит
		if (butterFly[0].inLamp) {
			// Второй кадр
			controller.tutorialAnimator.SetInteger("State", 2);
			// Если вторая бабочка сидит
			if (butterFly[1].inLamp) {
				// Третий кадр
				controller.tutorialAnimator.SetInteger("State", 3);
				// Если третья бабочка сидит
				if (butterFly[2].inLamp) {
					// Третий кадр
					controller.tutorialAnimator.SetInteger("State", 4);
					// Если четвертая бабочка сидит
					if (butterFly[3].inLamp) {
						// Once all four sit, the frame follows the lamp item's state: 0 points at
						// picking it up, 1 or 2 at using it. The pickup, select and deselect
						// frames are also set so the arrows follow the item in the inventory.
						if (lampItem.GetComponent<PickedItem>().currentState == 0) {
							// Седьмой кадр
							controller.tutorialAnimator.SetInteger("State", 6);
						} else if (lampItem.GetComponent<PickedItem>().currentState == 1 || lampItem.GetComponent<PickedItem>().currentState == 2) {
							// 8 кадр
							controller.tutorialAnimator.SetInteger("State", 7);
						}
						// При пикапе выставляем 8 кадр
						lampItem.GetComponent<PickedItem>().stateOnPickup = 7;
						// При закрытии инвентаря оставляем как есть
						lampItem.GetComponent<PickedItem>().stateOnDeselect = 7;
						// При нажатии на предмет для того чтобы выбрать - 6 кадр
						lampItem.GetComponent<PickedItem>().stateOnSelect = 5;

					}
				}
			}
		} else {
			// Первый кадр
			controller.tutorialAnimator.SetInteger("State", 1);
		}
	}

	/// <summary>
	/// Hides the arrows, moves the level-switch trigger, opens the door and saves progress. Turning
	/// the script off stops further checks.
	/// </summary>
	private void OpenThisDoor() {
		// Выключаем стрелки
		controller.tutorialAnimator.SetInteger("State", 0);
		// Перемещаем триггер для переключения уровня
		switchLevelRegion.transform.localPosition = new Vector3(0, 0, -2);
		// Открываем дверь
		controller.OpenDoor();
		// Если это первый вход в комнату
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 16) {
			// Сохраняем какая последняя выбранная комната
			PlayerPrefs.SetInt("LastOpenedRoomID", 16);
		}
		// и комната пройдена
		PlayerPrefs.SetInt("Room016State", 1);
		// Сохраняем настройки
		PlayerPrefs.Save();
		// Отключаем скрипт
		this.enabled = false;
	}
}
