/*
 * Matches button values against validValue and drives the tutorial animator. Each value is
 * appended to the input. A wrong prefix or too long an input clears it, a full match sets State 0,
 * and otherwise State becomes the next expected digit. With validValue "12", putting "1" sets
 * State 2.
 */
using UnityEngine;

public class Door036Tutorial : MonoBehaviour {

	public string currentValue;
	public string validValue;
	public RoomController controller;

	void Start () {
		currentValue = string.Empty;
	}
	
	public void PutValue(string value){
		currentValue += value;

		if(currentValue.Length > validValue.Length){
			currentValue = string.Empty;
		}else if(!validValue.Substring(0, currentValue.Length).Equals(currentValue)){
			currentValue = string.Empty;
		}else if(validValue.Equals(currentValue)){
			controller.tutorialAnimator.SetInteger("State", 0);
		}

		if(currentValue.Length < validValue.Length){
			// int.Parse needs every character of validValue to be a digit.
			controller.tutorialAnimator.SetInteger("State", int.Parse(validValue.Substring(currentValue.Length, 1)));
		}
	}
}
