/*
 * Lights the bonfire once the game manager reports room 10 as active, and opens the next door when
 * the player uses the item named MugEntity from the inventory on this object. Using the mug fades
 * out and deactivates the hide objects, shows the sleeping figure, fades in the show objects and
 * stores room 11 as unlocked in PlayerPrefs. TakeMug is the public entry point. Update runs only
 * until OpenThisDoor disables the component.
 */
using UnityEngine;

public class Door010Man : MonoBehaviour
{
		private GameManager gameManager;
		public RoomController controller;
		public GameObject manSleep;
		public GameObject switchLevelRegion;
		public GameObject bonfire;
		/// <summary>
		/// Latch so the bonfire is switched on only once, the first frame room 10 is active.
		/// </summary>
		private bool isUsed;
		public GameObject[] hide;
		public GameObject[] show;
	
		// Use this for initialization
		void Start ()
		{
				gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (!isUsed && gameManager.GetActiveRoomId () == 10) {
						isUsed = true;
						bonfire.SetActive (true);
				}
		}

		public void TakeMug ()
		{
		// Acts only while GetDoorState returns 0; in any other state the click is ignored and
		// nothing is consumed.
		if(gameManager.GetDoorState()==0){
				PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
				if (item != null && item.name.Equals ("MugEntity")) {
						// The mug is taken out of the active cell before any visuals change, so it
						// is consumed exactly when the name check passes.
						gameManager.GetInventoryController ().GetActiveCell().ExtractItem(true);
						foreach (GameObject obj in hide) {
								LeanTween.alpha (obj, 0f, 0.5f).setOnComplete (delegate() {
										obj.SetActive (false);
								});
						}
						manSleep.SetActive (true);
						foreach (GameObject obj in show) {
								LeanTween.alpha (obj, 1f, 0.6f);						
						}
						OpenThisDoor ();
				}
		}
		}

		void OpenThisDoor ()
		{
				switchLevelRegion.transform.localPosition = new Vector3 (-0.45f, 0.4f, 0f);
				controller.OpenDoor ();
				// Only raises the stored progress: a stored 14 stays 14, while a stored 10 or a
				// missing key (default 1) becomes 11.
				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 11) {
						PlayerPrefs.SetInt ("LastOpenedRoomID", 11);
				}
				PlayerPrefs.SetInt ("Room011State", 1);
				PlayerPrefs.Save ();
				// Disabling stops Update; public methods such as TakeMug can still be called
				// directly.
				enabled = false;
		}
}
