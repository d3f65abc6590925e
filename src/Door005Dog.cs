/*
 * Clicking the dog with the Torch item while door state is 0 consumes the torch, hides the dog,
 * shows the caged-dog sprite and enables the door object's collider.
 */
using System;
using UnityEngine;

public class Door005Dog : MonoBehaviour
{	
	private GameManager gameManager;
	public RoomController controller;
	public GameObject cage;
	public GameObject door;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickDog(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem (); 
			
			if (item != null && item.name.Equals ("Torch")) {
				AudioSource.PlayClipAtPoint (gameManager.sndRoar, Vector3.zero); 
				controller.tutorialAnimator.SetInteger ("State", 4);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true); 
				// Deactivating this object does not stop the current method, so the cage and door
				// lines below still run.
				gameObject.SetActive(false);
				cage.GetComponent<tk2dSprite> ().SetSprite ("Dog_in_cage");
				door.GetComponent<Collider>().enabled = true; 
			}
		}
	}
}
