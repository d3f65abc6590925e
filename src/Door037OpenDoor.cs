/*
 * Opens door 37 when clicked while the door state is 0 and the active item is named "Key". The key
 * is taken out of its cell, the tutorial is set to State 0, the door opens, and room 38 progress
 * is saved.
 */
using UnityEngine;

public class Door037OpenDoor : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;

	//-------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	//------------------
	public void ClickDoor(){
		if(gameManager.GetDoorState() == 0){
			PickedItem pItem = gameManager.GetInventoryController().GetActiveItem();

			if(pItem != null && pItem.name.Equals("Key")){
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.tutorialAnimator.SetInteger("State", 0);
				OpenThisDoor();
			}

		}
	}

	//----------------------
	void OpenThisDoor(){
		controller.OpenDoor();

		// Only raises the saved furthest room, never lowers it.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 38){
			PlayerPrefs.SetInt("LastOpenedRoomID", 38);
		}

		PlayerPrefs.SetInt("Room038State", 1);
		PlayerPrefs.Save();
		enabled = false;
	}
}
