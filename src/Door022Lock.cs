/*
 * Opens the room's door when the Key is applied while the door state is 0. It consumes the key,
 * clears the tutorial, and cross-fades this lock out and the open lock in. Half a second after
 * that fade, OpenThisDoor opens the door, records progress in PlayerPrefs and disables the
 * component.
 */
using UnityEngine;

public class Door022Lock : MonoBehaviour
{
	GameManager gameManager;
	public GameObject lockOpened;
	public RoomController controller;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OpenLock()
	{
		if(gameManager.GetDoorState () == 0)
		{
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();

			if(activeItem != null && activeItem.name.Equals ("Key"))
			{
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.tutorialAnimator.SetInteger ("State", 0);
				AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
				LeanTween.alpha (gameObject, 0f, 0.5f);
				LeanTween.alpha (lockOpened, 1f, 0.5f).setOnComplete (() => {
					Invoke ("OpenThisDoor", 0.5f);
				});
			}
		}
	}

	void OpenThisDoor()
	{
		controller.OpenDoor ();
		// LastOpenedRoomID only moves forward, with 1 as the default when the key is missing. A
		// stored 22 becomes 23, while a stored 30 stays 30.
		if(PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 23)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 23);
		PlayerPrefs.SetInt ("Room023State", 1);
		// Save flushes the new values to disk right away rather than waiting for the application
		// to quit.
		PlayerPrefs.Save ();
		this.enabled = false;
	}
}
