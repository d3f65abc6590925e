/*
 * Makes the lever pickable: using "StakeItem" on it while the door state is 0 consumes that item,
 * enables this object's PickedItem and then clicks it.
 */
using UnityEngine;

public class Door019Lever : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void TakeLever() {
		if (gameManager.GetDoorState() == 0) {
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.name.Equals("StakeItem")) {
				// Проигрываем звук
				AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
				// Удаляем выбранный предмет из ячейки
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// Делаем его кликабельным
				gameObject.GetComponent<PickedItem>().enabled = true;
				// The simulated click comes 0.1 s later, after PickedItem has been enabled.
				Invoke("Delay", 0.1f);
			}
		}
	}

	private void Delay() {
		// Кликаем по этому предмету
		gameObject.GetComponent<PickedItem>().Click();
	}
}
