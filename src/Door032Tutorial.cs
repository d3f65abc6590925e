/*
 * Chooses which hint animation the room shows, based on how far the puzzle has progressed; every
 * piece handler calls Tutorial after it finishes. Before the crystal is picked up (currentState
 * 0), it shows hint 4. Otherwise it checks parts[8] first and then parts[0] through parts[7] in
 * order. The first part that is not in place decides the hint. If that part's blocking collider is
 * still enabled, the hint points at the obstacle. If not, the crystal's select state is set to the
 * hint for placing it. If every part is in place, or the crystal has any other state, the animator
 * is left unchanged.
 */
using UnityEngine;

public class Door032Tutorial : MonoBehaviour 
{
	public PickedItem broom;
	public PickedItem boxKey;
	public PickedItem magicCrystal;
	public Door032Part[] parts;
	public Collider curtain;
	public Collider web;
	public Collider box;
	public Collider feather;
	public Collider spear;
	public Collider stone;
	public Collider decor;
	public Collider lantern;
	public RoomController controller;
	
	public void Tutorial()
	{
		// A null crystal skips the whole method, leaving the current hint as it is.
		if(magicCrystal != null)
		{
			if(magicCrystal.currentState == 0)
			{
				controller.tutorialAnimator.SetInteger("State", 4);
			}
			else if(magicCrystal.currentState == 1 || magicCrystal.currentState == 2)
			{
				// For parts[8] there is no obstacle to check, so the crystal's hints are always
				// set up.
				if(!parts[8].inSitu)
				{
					// Each placing branch follows the same pattern: stateOnSelect is the hint
					// shown once the crystal is selected, while stateOnDeselect and the current
					// state both use the id of the crystal's inventory cell.
					magicCrystal.stateOnSelect = 21;
					magicCrystal.stateOnDeselect = magicCrystal.GetCurrentCelId(magicCrystal.currentCell);
					controller.tutorialAnimator.SetInteger("State", magicCrystal.GetCurrentCelId(magicCrystal.currentCell));
				}
				else if(!parts[0].inSitu)
				{
					if(curtain.enabled)
					{
						controller.tutorialAnimator.SetInteger("State", 12);
					}
					else
					{
						magicCrystal.stateOnSelect = 15;
						magicCrystal.stateOnDeselect = magicCrystal.GetCurrentCelId(magicCrystal.currentCell);
						controller.tutorialAnimator.SetInteger("State", magicCrystal.GetCurrentCelId(magicCrystal.currentCell));
					}
				}
				else if(!parts[1].inSitu)
				{
					if(web.enabled)
					{
						// Clearing the web needs the broom, so the hint depends on the broom's
						// state: hint 5 before pickup, or its cell id once it is held.
						if(broom.currentState == 0)
						{
							controller.tutorialAnimator.SetInteger("State", 5);
						}
						else if(broom.currentState == 1 || broom.currentState == 2)
						{
							controller.tutorialAnimator.SetInteger("State", broom.GetCurrentCelId(broom.currentCell));
							// Storing the cell id as the deselect state means deselecting the
							// broom returns the hint to its cell.
							broom.stateOnDeselect = broom.GetCurrentCelId(broom.currentCell);
						}
					}
					else
					{
						magicCrystal.stateOnSelect = 6;
						magicCrystal.stateOnDeselect = magicCrystal.GetCurrentCelId(magicCrystal.currentCell);
						controller.tutorialAnimator.SetInteger("State", magicCrystal.GetCurrentCelId(magicCrystal.currentCell));
					}

				}
				else if(!parts[2].inSitu)
				{
					if(box.enabled)
					{
						// Same pattern as the broom, but the box key opens the box.
						if(boxKey.currentState == 0)
						{
							controller.tutorialAnimator.SetInteger("State", 7);
						}
						else if(boxKey.currentState == 1 || boxKey.currentState == 2)
						{
							controller.tutorialAnimator.SetInteger("State", boxKey.GetCurrentCelId(boxKey.currentCell));
							boxKey.stateOnDeselect = boxKey.GetCurrentCelId(boxKey.currentCell);
						}
					}
					else
					{
						magicCrystal.stateOnSelect = 16;
						magicCrystal.stateOnDeselect = magicCrystal.GetCurrentCelId(magicCrystal.currentCell);
						controller.tutorialAnimator.SetInteger("State", magicCrystal.GetCurrentCelId(magicCrystal.currentCell));
					}
				}
				else if(!parts[3].inSitu)
				{
					if(feather.enabled)
					{
						controller.tutorialAnimator.SetInteger("State", 11);
					}
					else
					{
						magicCrystal.stateOnSelect = 17;
						magicCrystal.stateOnDeselect = magicCrystal.GetCurrentCelId(magicCrystal.currentCell);
						controller.tutorialAnimator.SetInteger("State", magicCrystal.GetCurrentCelId(magicCrystal.currentCell));
					}
				}
				else if(!parts[4].inSitu)
				{
					if(spear.enabled)
					{
						controller.tutorialAnimator.SetInteger("State", 13);
					}
					else
					{
						magicCrystal.stateOnSelect = 18;
						magicCrystal.stateOnDeselect = magicCrystal.GetCurrentCelId(magicCrystal.currentCell);
						controller.tutorialAnimator.SetInteger("State", magicCrystal.GetCurrentCelId(magicCrystal.currentCell));
					}
				}
				else if(!parts[5].inSitu)
				{
					if(stone.enabled)
					{
						controller.tutorialAnimator.SetInteger("State", 14);
					}
					else
					{
						// Here the select state, 14, is the same number as the hint shown while
						// the stone collider is enabled.
						magicCrystal.stateOnSelect = 14;
						magicCrystal.stateOnDeselect = magicCrystal.GetCurrentCelId(magicCrystal.currentCell);
						controller.tutorialAnimator.SetInteger("State", magicCrystal.GetCurrentCelId(magicCrystal.currentCell));
					}
				}
				else if(!parts[6].inSitu)
				{
					if(decor.enabled)
					{
						controller.tutorialAnimator.SetInteger("State", 9);
					}
					else
					{
						magicCrystal.stateOnSelect = 19;
						magicCrystal.stateOnDeselect = magicCrystal.GetCurrentCelId(magicCrystal.currentCell);
						controller.tutorialAnimator.SetInteger("State", magicCrystal.GetCurrentCelId(magicCrystal.currentCell));
					}
				}
				else if(!parts[7].inSitu)
				{
					if(lantern.enabled)
					{
						controller.tutorialAnimator.SetInteger("State", 10);
					}
					else
					{
						magicCrystal.stateOnSelect = 20;
						magicCrystal.stateOnDeselect = magicCrystal.GetCurrentCelId(magicCrystal.currentCell);
						controller.tutorialAnimator.SetInteger("State", magicCrystal.GetCurrentCelId(magicCrystal.currentCell));
					}
				}
			}
		}
	}
}
