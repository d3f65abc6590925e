/*
 * Sets the tutorial hint for the current step of this room. It checks the item fields in sequence
 * and acts on the first one that is not null; Unity also reports destroyed objects as null. For
 * iron and tong, the hint depends on currentState. For each later item, the hint is a fixed 1, and
 * the item's pickup, deselect and select states are set so that selecting it shows that step's
 * hint.
 */
using UnityEngine;

public class Door022Tutorial : MonoBehaviour
{
	public PickedItem iron;
	public PickedItem tong;
	public PickedItem tongCup;
	public PickedItem tongWithCup;
	public PickedItem lavaKey;
	public PickedItem key;
	public RoomController controller;

	public void Tutorial()
	{
		if(iron != null)
		{
			// State 0 shows hint 3. States 1 or 2 use the id of the item's inventory cell, with 4
			// on select. Any other state leaves the animator unchanged.
			if(iron.currentState == 0) {
				controller.tutorialAnimator.SetInteger("State", 3);
			} else if(iron.currentState == 1 || iron.currentState == 2) {
				iron.stateOnDeselect = iron.GetCurrentCelId(iron.currentCell);
				iron.stateOnSelect = 4;
				controller.tutorialAnimator.SetInteger("State", iron.GetCurrentCelId(iron.currentCell));
			}
		}
		else if(tong != null)
		{
			if(tong.currentState == 0) {
				controller.tutorialAnimator.SetInteger("State", 5);
			} else if(tong.currentState == 1 || tong.currentState == 2) {
				tong.stateOnDeselect = tong.GetCurrentCelId(tong.currentCell);
				tong.stateOnSelect = 4;
				controller.tutorialAnimator.SetInteger("State", tong.GetCurrentCelId(tong.currentCell));
			}
		}
		else if(tongCup != null)
		{
			// From the tong-cup step on, each item gets the same deselect and pickup state 1. Only
			// its select state (6, 7, 8 or 9) differs.
			controller.tutorialAnimator.SetInteger ("State", 1);
			tongCup.stateOnDeselect = 1;
			tongCup.stateOnPickup = 1;
			tongCup.stateOnSelect = 6;
		}
		else if(tongWithCup != null)
		{
			controller.tutorialAnimator.SetInteger ("State", 1);
			tongWithCup.stateOnDeselect = 1;
			tongWithCup.stateOnPickup = 1;
			tongWithCup.stateOnSelect = 7;
		}
		else if(lavaKey != null)
		{
			controller.tutorialAnimator.SetInteger ("State", 1);
			lavaKey.stateOnDeselect = 1;
			lavaKey.stateOnPickup = 1;
			lavaKey.stateOnSelect = 8;
		}
		else if(key != null)
		{
			controller.tutorialAnimator.SetInteger ("State", 1);
			key.stateOnDeselect = 1;
			key.stateOnPickup = 1;
			key.stateOnSelect = 9;
		}
	}
}
