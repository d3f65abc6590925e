/*
 * Drives the room's tutorial animator from the state of one puzzle item, checking torch, then cup,
 * then the hammer pair, and looking only at the first of these that is not null on each call. For
 * each item, state 0 maps to a fixed animator value. States 1 and 2 point the animator at the
 * item's cell id and rewrite its stateOnSelect and stateOnDeselect, so later selection changes
 * steer the animator too. Any other state value leaves the animator untouched.
 */
using UnityEngine;

public class Door028Tutorial : MonoBehaviour
{
	public PickedItem torch;
    public PickedItem cup;
    public PickedItem hummerTop;
    public PickedItem hummerStake;

    public RoomController controller;

    /// <summary>
    /// Reads item states and writes animator and item values; it keeps no state of its own, so it
    /// can be called again after any change to the items.
    /// </summary>
    public void Tutorial()
    {
        if (torch != null)
        {
            if (torch.currentState == 0)
            {
                controller.tutorialAnimator.SetInteger("State", 3);
            }
            else
            {
                // In states 1 or 2 the animator is pointed at the torch's cell id, which also
                // becomes the deselect value, while selecting switches to 4.
                if (torch.currentState == 1 || torch.currentState == 2)
                {
                    torch.stateOnDeselect = torch.GetCurrentCelId(torch.currentCell);
                    torch.stateOnSelect = 4;
                    controller.tutorialAnimator.SetInteger("State", torch.GetCurrentCelId(torch.currentCell));
                }
            }
        }
        else if (cup != null)
        {
            if (cup.currentState == 0)
            {
                controller.tutorialAnimator.SetInteger("State", 5);
            }
            else
            {
                if (cup.currentState == 1 || cup.currentState == 2)
                {
                    controller.tutorialAnimator.SetInteger("State", cup.GetCurrentCelId(cup.currentCell));
                    cup.stateOnDeselect = cup.GetCurrentCelId(cup.currentCell);
                    cup.stateOnSelect = 6;
                }
            }
        }
        else if (hummerTop != null)
        {
            if (hummerTop.currentState == 0)
            {
                controller.tutorialAnimator.SetInteger("State", 7);
            }
            else
            {
                if (hummerTop.currentState == 1 || hummerTop.currentState == 2)
                {
                    // hummerStake is read without a null check, so it must be assigned whenever
                    // hummerTop is; the stake is only consulted once the top has left state 0.
                    if (hummerStake.currentState == 0)
                    {
                        controller.tutorialAnimator.SetInteger("State", 8);
                    }
                    else
                    {
                        if (hummerStake.currentState == 1 || hummerStake.currentState == 2)
                        {
                            // With both hammer parts in state 1 or 2, their select values cross
                            // over. For example, top in cell 2 and stake in cell 5 give top select
                            // 5 and stake select 2, while each part's deselect value stays its own
                            // cell.
                            controller.tutorialAnimator.SetInteger("State", 1);
                            hummerTop.stateOnDeselect = hummerTop.GetCurrentCelId(hummerTop.currentCell);
                            hummerTop.stateOnSelect = hummerStake.GetCurrentCelId(hummerStake.currentCell);
                            hummerStake.stateOnDeselect = hummerStake.GetCurrentCelId(hummerStake.currentCell);
                            hummerStake.stateOnSelect = hummerTop.GetCurrentCelId(hummerTop.currentCell);
                        }
                    }
                }
            }
        }
    }
}
