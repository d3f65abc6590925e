/*
 * Picks the tutorial animator state from whichever colour collider is still enabled, checked in
 * the order green, white, blue, red. Inside each colour it looks at a related object's progress to
 * choose between two hints. For the hammer and knife steps, once the item has left its initial
 * state, the hint comes from the item's inventory cell, and the item's pickup, deselect and select
 * states are rewritten to match.
 */
using UnityEngine;

public class Door021Tutorial : MonoBehaviour
{
	public GameObject pijlet;
	public GameObject basket;
	public GameObject stone;
	public GameObject dummy;
	public GameObject green;
	public GameObject white;
	public GameObject blue;
	public GameObject red;
	public PickedItem hummer;
	public PickedItem knife;
	public RoomController controller;

	public void Tutorial()
	{
		// Only the first enabled collider in this chain counts, so if several are enabled, the
		// earlier colour's hint wins.
		if(green.GetComponent<Collider>().enabled)
		{
			if(!pijlet.GetComponent<Door021TillPijlet>().isUsed) {
				controller.tutorialAnimator.SetInteger ("State", 11);
			} else {
				controller.tutorialAnimator.SetInteger("State", 4);
			}
		}
		else if(white.GetComponent<Collider>().enabled)
		{
			if(!basket.GetComponent<Door021Slide>().isUsed)
				controller.tutorialAnimator.SetInteger("State", 5);
			else
				controller.tutorialAnimator.SetInteger("State", 6);
		}
		else if(blue.GetComponent<Collider>().enabled)
		{
			// An enabled stone collider selects the hammer hints. Once it is disabled, the step
			// falls through to state 8.
			if(stone.GetComponent<Collider>().enabled)
			{
				if(hummer.currentState == 0)
					controller.tutorialAnimator.SetInteger("State", 7);
				else {
					// The hint state is the id of the cell that holds the hammer. The same id is
					// stored for pickup and deselect, and 8 is stored for select.
					controller.tutorialAnimator.SetInteger("State", hummer.GetCurrentCelId(hummer.currentCell));
					hummer.stateOnPickup = hummer.GetCurrentCelId(hummer.currentCell);
					hummer.stateOnDeselect = hummer.GetCurrentCelId(hummer.currentCell);
					hummer.stateOnSelect = 8;
				}
			}
			else
				controller.tutorialAnimator.SetInteger("State", 8);
		}
		else if(red.GetComponent<Collider>().enabled)
		{
			if(dummy.GetComponent<Collider>().enabled)
			{
				if(knife.currentState == 0)
					controller.tutorialAnimator.SetInteger("State", 9);
				else {
					// This mirrors the hammer branch, with 10 as the select state.
					controller.tutorialAnimator.SetInteger("State", knife.GetCurrentCelId(knife.currentCell));
					knife.stateOnPickup = knife.GetCurrentCelId(knife.currentCell);
					knife.stateOnDeselect = knife.GetCurrentCelId(knife.currentCell);
					knife.stateOnSelect = 10;
				}
			}
			else
				controller.tutorialAnimator.SetInteger("State", 10);
		}
	}
}
