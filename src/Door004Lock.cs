/*
 * Clicking the lock with the Axe item selected, while door state is 0, swaps in the broken sprite,
 * disables the collider and asks the lock controller to recheck all locks.
 */
using System;
using UnityEngine;

public class Door004Lock : MonoBehaviour
{	
	private GameManager gameManager;
	public RoomController controller;
	public Door004LockController lockController;
	public ParticleSystem sparcles;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void ClickLock(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem (); 

			if (item != null && item.name.Equals ("Axe")) {
				AudioSource.PlayClipAtPoint (gameManager.sndBlow, Vector3.zero); 
				sparcles.Play ();
				gameObject.GetComponent<tk2dSprite>().SetSprite ("Broken_lock");
				// A disabled collider is how Door004LockController counts this lock as broken.
				GetComponent<Collider>().enabled = false;
				lockController.CheckLocks ();
			}
		}
	}
}
