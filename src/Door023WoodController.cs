/*
 * Judges the wood puzzle after each wheel move. When all four woods report open, it hides the
 * listed objects and opens the door, raising LastOpenedRoomID to at least 24 and saving
 * Room024State. It then updates the tutorial hint from the first wheels' switcher values.
 */
using UnityEngine;

public class Door023WoodController : MonoBehaviour
{
	public Door023Wood[] woods;
	GameManager gameManager;
	public GameObject[] hideItems;
	public RoomController controller;
	public Door023Wheel[] wheels;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void Check()
	{
		// This reads only woods 0 to 3, so the array needs at least four entries.
		if(woods[0].isOpen && woods[1].isOpen && woods[2].isOpen && woods[3].isOpen)
		{
			foreach (var item in hideItems) {
				item.SetActive (false);
			}

			OpenThisDoor ();
		} 

		// The tutorial still updates after the door opens, because disabling this component does
		// not stop direct calls to Check.
		Tutorial ();
	}

	void OpenThisDoor()
	{
		controller.OpenDoor ();
		if(PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 24)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 24);
		PlayerPrefs.SetInt ("Room024State", 1);
		PlayerPrefs.Save ();
		this.enabled = false;
	}

	void Tutorial ()
	{
		// The hint depends on wheel progress. If wheels[0] is at step 0, the hint is 2, raised to
		// 3 when wheels[1] is at step 2. Any other wheels[0] step gives 1. For example, switchers
		// 0 and 2 leave the animator at 3.
		if(wheels[0].switcher == 0) {
			controller.tutorialAnimator.SetInteger("State", 2);
			if(wheels[1].switcher == 2) {
				controller.tutorialAnimator.SetInteger("State", 3);
				if(wheels[2].switcher == 3) {
				}
			}
		} else {
			controller.tutorialAnimator.SetInteger("State", 1);
		}
	}
}
