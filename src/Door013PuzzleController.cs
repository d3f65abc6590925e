/*
 * Solves room 13 when all three disks have switcher 1, meaning each rests at 0°. The hint advances
 * with each correct disk in order, and the door opens 0.5 s after the last one, storing room 14 as
 * unlocked.
 */
using UnityEngine;

public class Door013PuzzleController : MonoBehaviour
{
		public Door013Disk[] disks;
		private GameManager gameManager;
		public RoomController controller;

		// Use this for initialization
		void Start ()
		{
				gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		}

		public void CheckPuzzle ()
	{
		// Disks are checked in order: if disk 1 is correct but disk 0 is not, the hint still shows
		// 1.
		if (disks [0].switcher == 1) {
						controller.tutorialAnimator.SetInteger ("State", 2);
			if (disks [1].switcher == 1) {
				controller.tutorialAnimator.SetInteger ("State", 3);
				if (disks [2].switcher == 1) {
					controller.tutorialAnimator.SetInteger ("State", 0);
					// Delayed through Invoke by name.
					Invoke ("OpenThisDoor", 0.5f);
				}
			}
				} else {
						controller.tutorialAnimator.SetInteger ("State", 1);
				}
		}

		void OpenThisDoor ()
		{
				controller.OpenDoor ();
				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 14) {
						PlayerPrefs.SetInt ("LastOpenedRoomID", 14);	
				}
		PlayerPrefs.SetInt ("Room014State", 1);
				PlayerPrefs.Save ();
				enabled = false;
		}
}
