using UnityEngine;

/// <summary>
/// An item that can be picked up from its room into the inventory, selected there and used on the room.
/// Its name is its identity. A tap on it (Click) picks it up, then selects or deselects it; a tap on the
/// item it combines with while that one is selected gives the combined item instead.
/// </summary>
public class PickedItem : MonoBehaviour
{
	// 0 in the room, 1 in a cell, 2 selected
	public int currentState;
	public InventoryCell currentCell;
	// Hint "State" set on pickup, select and deselect; -1 leaves the hint as it is.
	public int stateOnPickup = -1;
	public int stateOnSelect = -1;
	public int stateOnDeselect = -1;
	// Scene data: the item this one combines with, and the hidden item they give.
	public PickedItem combineWith;
	public PickedItem combineResult;

	private RoomController room;

	public void Click()
	{
		if (!enabled)
			return;
		InventoryController inventory = GetInventory();
		PickedItem active = inventory.GetActiveItem();
		if (currentState == 0)
			PickUp(inventory);
		else if (currentState == 2)
			Deselect();
		else if (active != null && (active.combineWith == this || combineWith == active))
			Combine(active, active.combineWith == this ? active.combineResult : combineResult);
		else
		{
			if (active != null)
				active.Deselect();
			inventory.SetActiveItem(this);
			currentState = 2;
			SetHint(stateOnSelect);
		}
	}

	public void Deselect()
	{
		InventoryController inventory = GetInventory();
		if (inventory.GetActiveItem() == this)
			inventory.SetActiveItem(null);
		currentState = 1;
		SetHint(stateOnDeselect);
	}

	// The number in the cell's name: "Cell02" is 2.
	public int GetCurrentCelId(InventoryCell cell)
	{
		return int.Parse(cell.name.Substring(4));
	}

	private void PickUp(InventoryController inventory)
	{
		InventoryCell cell = inventory.GetFreeCell();
		if (cell == null)
			return;
		if (room == null)
			room = GetComponentInParent<RoomController>();
		cell.PutItem(this);
		currentCell = cell;
		currentState = 1;
		SetHint(stateOnPickup);
	}

	// Both items are used up; the result, hidden in the room until now, shows in a cell.
	private void Combine(PickedItem active, PickedItem result)
	{
		active.currentCell.ExtractItem(true);
		currentCell.ExtractItem(true);
		result.GetComponent<Renderer>().enabled = true;
		result.enabled = true;
		result.PickUp(GetInventory());
	}

	private InventoryController GetInventory()
	{
		return GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().GetInventoryController();
	}

	private void SetHint(int state)
	{
		if (state >= 0 && room != null)
			room.tutorialAnimator.SetInteger("State", state);
	}
}
