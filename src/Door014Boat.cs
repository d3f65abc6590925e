/*
 * Opens the room 14 door when the player uses the inventory item named PaddleItem on the boat. The
 * paddle is consumed and shown on the boat, the level-switch region is moved into place and room
 * 15 is stored as unlocked.
 */
using UnityEngine;

public class Door014Boat : MonoBehaviour
{
		private GameManager gameManager;
		public RoomController controller;
		public GameObject boatPaddle;
		public GameObject switchLevelRegion;
		// Use this for initialization
		void Start ()
		{
				gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		}

		public void AddedPaddle ()
		{
		if(gameManager.GetDoorState()==0){
				PickedItem paddle = gameManager.GetInventoryController ().GetActiveItem ();
				// Matched by exact name; any other active item is left in the inventory and
				// nothing happens.
				if (paddle != null && paddle.name.Equals ("PaddleItem")) {
						gameManager.GetInventoryController ().GetActiveCell().ExtractItem(true);
						AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
						boatPaddle.SetActive (true);
						OpenThisDoor ();
				}
		}
		}

		void OpenThisDoor ()
		{
		// The level-switch region moves to the local origin, at z of -2.
		switchLevelRegion.transform.localPosition=new Vector3(0f,0f,-2f);
				controller.OpenDoor ();
				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 15) {
						PlayerPrefs.SetInt ("LastOpenedRoomID", 15);	
				}
		PlayerPrefs.SetInt ("Room015State", 1);
				PlayerPrefs.Save ();
				enabled = false;
		}
}
