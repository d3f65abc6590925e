/*
 * Builds the paddle in two steps from inventory items. Using StickItem consumes it, shows the
 * stick and updates the hint. Then using Rope, once the stick is visible, consumes the rope, hides
 * this object and shows the finished paddle item. Both steps act only while GetDoorState returns
 * 0.
 */
using UnityEngine;

public class Door014Paddle : MonoBehaviour
{

		private GameManager gameManager;
		public RoomController controller;
		public GameObject stick;
		public GameObject paddleItem;
	public PickedItem knife;
	public PickedItem rope;

		// Use this for initialization
		void Start ()
		{
				gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		}

		public void ClickPaddle ()
		{
		if(gameManager.GetDoorState()==0){
				PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
				if (item != null && item.name.Equals ("StickItem")) {
						gameManager.GetInventoryController ().GetActiveCell().ExtractItem(true);
						AudioSource.PlayClipAtPoint (gameManager.sndTouch, Vector3.zero);
						stick.SetActive (true);
					// Hint after the stick: if knife is set, state 0 gives 5 and any other state
					// gives the knife's cell id; with no knife, the rope's cell id is used.
					if(knife!=null){
						if(knife.currentState==0){
							controller.tutorialAnimator.SetInteger("State",5);
						}else
						{
							controller.tutorialAnimator.SetInteger("State",knife.GetCurrentCelId (knife.currentCell));
						}
					}else if(rope!=null){
						controller.tutorialAnimator.SetInteger("State",rope.GetCurrentCelId (rope.currentCell));
					}
				} else if (item != null && item.name.Equals ("Rope")) {
						// A rope used before the stick is attached is not consumed and nothing
						// changes.
						if (stick.activeSelf) {
					gameManager.GetInventoryController ().GetActiveCell().ExtractItem(true);
								AudioSource.PlayClipAtPoint (gameManager.sndTouch, Vector3.zero);
								gameObject.SetActive (false);
								paddleItem.SetActive (true);
								enabled = false;
						}
				}
		}
		}
}
