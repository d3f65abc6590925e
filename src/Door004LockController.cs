/*
 * Checks the four lock colliders in order after each break and moves the tutorial animator one
 * state further for each consecutive broken lock, starting from locks[0]. When all four are
 * disabled, it removes the active inventory item and opens the door, saving room 5 as unlocked.
 */
using UnityEngine;

public class Door004LockController : MonoBehaviour
{	
	public GameObject[] locks;
	private GameManager gameManager;
	public RoomController controller;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void CheckLocks(){
		// Only a broken leading run counts: if locks[0] and locks[2] are broken but locks[1] is
		// not, the state stops at 4.
		if (!locks [0].GetComponent<Collider> ().enabled) {
			controller.tutorialAnimator.SetInteger ("State", 4);
			if (!locks [1].GetComponent<Collider> ().enabled) {
				controller.tutorialAnimator.SetInteger ("State", 5);
				if (!locks [2].GetComponent<Collider> ().enabled) {
					controller.tutorialAnimator.SetInteger ("State", 6);
					if (!locks [3].GetComponent<Collider> ().enabled) {
						controller.tutorialAnimator.SetInteger ("State", 0);
						gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true); 
						OpenThisDoor ();
					}
				}
			}
		} else {
			controller.tutorialAnimator.SetInteger ("State", 3);
		}
	}

	private void OpenThisDoor(){		
		controller.OpenDoor ();

		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 5)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 5);

		PlayerPrefs.SetInt ("Room005State", 1);
		PlayerPrefs.Save ();
		this.enabled = false;
	}
}
