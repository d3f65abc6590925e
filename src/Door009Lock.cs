/*
 * Clicking the lock with the Key item while door state is 0 removes the key from the active
 * inventory cell and opens the door, saving room 10 as unlocked and disabling this script.
 */
using System;
using UnityEngine;

public class Door009Lock : MonoBehaviour
{	
	private GameManager gameManager;
	public RoomController controller;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickLock(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem (); 
			
			if (item != null && item.name.Equals ("Key")) {
				controller.tutorialAnimator.SetInteger ("State", 0);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true); 
				OpenThisDoor ();
			}
		}
	}

	private void OpenThisDoor(){
		controller.OpenDoor ();

		// Only raises the saved room id, never lowers it.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 10)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 10);

		PlayerPrefs.SetInt ("Room010State", 1);
		PlayerPrefs.Save ();
		this.enabled = false;
	}
}
