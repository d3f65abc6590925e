/*
 * Picks the tutorial step from which part colliders are off: State 2 while any of parts 0 to 2 is
 * on, and 3 once all three are off. Once parts 3 and 4 are also off, it sets 4 and disables
 * itself.
 */
using UnityEngine;

public class Door037Tutorial : MonoBehaviour {

	public RoomController controller;
	public Collider[] parts;

	//-------------------
	public void Tutorial(){
		if(!parts[0].enabled && !parts[1].enabled && !parts[2].enabled){
			controller.tutorialAnimator.SetInteger("State", 3);
			if(!parts[3].enabled && !parts[4].enabled){
				controller.tutorialAnimator.SetInteger("State", 4);
				enabled = false;
			}
		}else{
			controller.tutorialAnimator.SetInteger("State", 2);
		}
	}
}
