/*
 * Chooses the hint from the first item still not used, checked in order: left eye, right eye,
 * heart, then the key item.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №27 - обучающие подсказки
/// </summary>
public class Door027Tutorial : MonoBehaviour {
	public Door027Item leftEye;
	public Door027Item rightEye;
	public Door027Item heart;
	public Door027Item keyGem;
	public PickedItem sword;
	public PickedItem key;
	public RoomController controller;
	
	/// <summary>
	/// Обучение
	/// </summary>
	public void Tutorial(){
		// While the left eye is unused, the hint is 2 before the key gem is used and 3 after it.
		if(!leftEye.isUsed){
			if(!keyGem.isUsed){
				controller.tutorialAnimator.SetInteger("State",2);
			} else {
				controller.tutorialAnimator.SetInteger("State",3);
			}
		} else if(!rightEye.isUsed){
			controller.tutorialAnimator.SetInteger("State",4);
		} else if(!heart.isUsed){
			if(sword.currentState == 0){
				controller.tutorialAnimator.SetInteger("State",5);
			} else {
				controller.tutorialAnimator.SetInteger("State",1);
				sword.stateOnSelect = 6;
				sword.stateOnDeselect = 1;
			}
		} else if(key.currentState == 0){
			controller.tutorialAnimator.SetInteger("State",7);
		}
	}
}
