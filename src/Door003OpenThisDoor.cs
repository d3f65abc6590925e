/*
 * Opens the door on a click while the game manager's door state is 0, then saves room 4 as
 * unlocked in PlayerPrefs and disables itself.
 */
using UnityEngine;

public class Door003OpenThisDoor : MonoBehaviour
{
	private GameManager gameManager;
	public RoomController controller;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickDoor(){
		if (gameManager.GetDoorState () == 0) {			
			controller.tutorialAnimator.SetInteger ("State", 0);
			OpenThisDoor ();
		}
	}

	private void OpenThisDoor(){		
		controller.OpenDoor ();

		// Only raises the saved room id, never lowers it; before any save the default of 1
		// applies.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 4)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 4);

		PlayerPrefs.SetInt ("Room004State", 1);
		PlayerPrefs.Save ();
		this.enabled = false;
	}
}
