/*
 * Lets the player cut the rope with the inventory item named Knife. The knife is consumed, the
 * sprite is swapped, the rope's PickedItem is enabled, and 0.1 s later the rope is clicked
 * automatically and the hint is updated from the stick's state.
 */
using UnityEngine;
public class Door014Rope : MonoBehaviour
{

		private GameManager gameManager;
		public RoomController controller;
		public PickedItem stick;
	// Use this for initialization
		void Start ()
		{
				gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		}

		public void CutRope ()
		{
		if(gameManager.GetDoorState()==0){
				PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
				if (item != null && item.name.Equals ("Knife")) {
						gameManager.GetInventoryController ().GetActiveCell().ExtractItem(true);
						AudioSource.PlayClipAtPoint (gameManager.sndTouch, Vector3.zero);
						gameObject.GetComponent<tk2dSprite> ().SetSprite ("Cutted_rope");
						gameObject.GetComponent<PickedItem> ().enabled = true;
						// The Click is deferred by 0.1 s rather than made here, right after the
						// PickedItem is enabled.
						Invoke("Delay",0.1f);
					controller.tutorialAnimator.SetInteger("State",0);
						enabled = false;
				}
		}
		}

	void Delay(){
		gameObject.GetComponent<PickedItem> ().Click();
		// Stick state 0 gives hint 3 and state 2 gives the stick's cell id; any other state leaves
		// the hint at the 0 set in CutRope.
		if(stick.currentState==0){
			controller.tutorialAnimator.SetInteger("State",3);
		}else if(stick.currentState==2){
			controller.tutorialAnimator.SetInteger("State",stick.GetCurrentCelId (stick.currentCell));
		}
	}
}
