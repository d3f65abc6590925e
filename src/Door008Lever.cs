/*
 * Clicking a lever while door state is 0 disables all levers and toggles up to three linked steps.
 * It then flips its own pillar sprite between two poses and asks the step controller to recheck.
 */
using UnityEngine;

public class Door008Lever : MonoBehaviour
{	
	public Door008Step[] steps;
	public bool isLeft;
	public int switcher = 1;
	private GameManager gameManager;
	public RoomController controller;
	public Door008CheckStep stepController;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickLever(){
		if(gameManager.GetDoorState() == 0){
			foreach(GameObject l in stepController.levers){
				// The levers stay locked until a step tween completes, when Door008Step turns them
				// back on.
				l.GetComponent<Collider> ().enabled = false;
			}
			AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);

			steps[0].MoveStep();
			// steps[0] is required, and entries 1 and 2 may be null, but the array must hold at
			// least three slots or the indexing throws.
			if(steps[1] != null)
				steps[1].MoveStep();
			if(steps[2] != null)
				steps[2].MoveStep();

			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);	

			switch(switcher){
				case 1:	
					if (isLeft) {
						gameObject.GetComponent<tk2dSprite> ().SetSprite ("Stone_pillar_left_2");
					} else {
						gameObject.GetComponent<tk2dSprite> ().SetSprite ("Stone_pillar_right_2");
					}
					switcher++;
				break;

				case 2:	
					if (isLeft) {
						gameObject.GetComponent<tk2dSprite> ().SetSprite ("Stone_pillar_left_1");
					} else {
						gameObject.GetComponent<tk2dSprite> ().SetSprite ("Stone_pillar_right_1");
					}
					switcher = 1;
				break;				
			}
			stepController.CheckStep ();
		}
	}
}
