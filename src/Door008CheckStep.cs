/*
 * Each lever calls this after moving its steps. It updates the tutorial from the lever sprites
 * and, when all four steps report isTop, locks every lever and opens the door, saving room 9.
 */
using UnityEngine;

public class Door008CheckStep : MonoBehaviour
{
	public Door008Step[] steps;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject switchLevelregion;
	public GameObject[] levers;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void CheckStep(){
		Tutorial ();
		// Relies on isTop, which each step sets as soon as its tween starts, not when the tween
		// finishes.
		if (steps [0].isTop && steps [1].isTop && steps [2].isTop && steps [3].isTop) {
			controller.tutorialAnimator.SetInteger ("State", 0);
			foreach (GameObject l in levers) {
				l.GetComponent<Collider> ().enabled = false;
			}			
			OpenThisDoor ();
		}
	}

	private void OpenThisDoor(){
		switchLevelregion.transform.localPosition = new Vector3 (0.1f, 0.9f, -2);
		controller.OpenDoor ();

		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 9)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 9);

		PlayerPrefs.SetInt ("Room009State", 1);
		PlayerPrefs.Save ();
		this.enabled = false;
	}

	private void Tutorial(){
		// Follows the lever sprite ids in order, advancing one tutorial state per matching leading
		// lever, and falls back to state 1 when the first lever does not match.
		if (levers [0].GetComponent<tk2dSprite> ().spriteId == 2) {
			controller.tutorialAnimator.SetInteger ("State", 2);			
			if (levers [1].GetComponent<tk2dSprite> ().spriteId == 2) {
				controller.tutorialAnimator.SetInteger ("State", 3);
				if (levers [2].GetComponent<tk2dSprite> ().spriteId == 9) {
					controller.tutorialAnimator.SetInteger ("State", 4);
					if (levers [3].GetComponent<tk2dSprite> ().spriteId == 1) {
					}
				}
			}		
		} else {
			controller.tutorialAnimator.SetInteger ("State", 1);
		}
	}
}
