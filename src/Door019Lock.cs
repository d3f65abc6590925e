using UnityEngine;

/// <summary>
/// Takes the lever item, then lowers the bridge and opens the door to room 20.
/// </summary>
public class Door019Lock : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject lever;
	public GameObject bridgeClosed;
	public GameObject bridgeOpen;
	public GameObject switchLevelRegion;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}
	
	/// <summary>
	/// Accepts only LeverItem while door state is 0. Frame 8 shows only after the 1.2 s fade-in.
	/// </summary>
	public void AddedLever() {
		if (gameManager.GetDoorState() == 0) {
			// Берем активный предмет
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			// Если не равно null и это предмет Рычаг
			if (item != null && item.name.Equals("LeverItem")) {
				// Убираем стрелку
				controller.tutorialAnimator.SetInteger("State", 0);
				// Удаляем выбранный предмет из ячейки
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// Проигрываем звук
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
				// Выключаем коллайдер
				GetComponent<Collider>().enabled = false;
				// Включаем рычаг
				lever.SetActive(true);
				// Делаем рычаг видимым
				LeanTween.alpha(lever, 1, 0.5f).setOnComplete(() =>{
					// Включаем стрелку
					controller.tutorialAnimator.SetInteger("State", 8);
				});

			}
		}
	}

	/// <summary>
	/// The door opens when the 1.2 s fade of the open bridge finishes.
	/// </summary>
	public void OpenBridge() {
		// Убираем стрелку
		controller.tutorialAnimator.SetInteger("State", 0);
		// Выключаем рычаг
		lever.GetComponent<Collider>().enabled = false;
		// Проигрываем звук
		AudioSource.PlayClipAtPoint(gameManager.sndBridge, Vector3.zero);
		// Убираем мост
		LeanTween.alpha(bridgeClosed, 0, 1.3f);
		// Открываем мост
		LeanTween.alpha(bridgeOpen, 1, 1.2f).setOnComplete(() =>{
			// Открываем дверь
			OpenThisDoor();
		});
		// Выключаем скрипт
		this.enabled = false;
	}

	/// <summary>
	/// Unlike the other rooms, this one does not disable the script here. Only ever raises the
	/// saved room ID.
	/// </summary>
	private void OpenThisDoor() {
		// Перемещаем триггер для переключения уровня
		switchLevelRegion.transform.localPosition = new Vector3(0.15f, 0.65f, 0);
		// Открываем дверь
		controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 20) {
			// Сохраняем какая последняя выбранная комната
			PlayerPrefs.SetInt("LastOpenedRoomID", 20);
		}
		PlayerPrefs.SetInt("Room020State", 1);
		// Сохраняем настройки
		PlayerPrefs.Save();
	}
	
}
