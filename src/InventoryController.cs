using UnityEngine;

/// <summary>
/// The inventory: its cells and the item selected in one of them.
/// </summary>
public class InventoryController : MonoBehaviour
{
	public InventoryCell[] cells;

	private PickedItem activeItem;

	public PickedItem GetActiveItem()
	{
		return activeItem;
	}

	public InventoryCell GetActiveCell()
	{
		return activeItem.currentCell;
	}

	internal void SetActiveItem(PickedItem item)
	{
		activeItem = item;
	}

	// The first cell that holds nothing, or null when all are full.
	internal InventoryCell GetFreeCell()
	{
		foreach (InventoryCell cell in cells)
			if (cell.item == null)
				return cell;
		return null;
	}

	public void DeselectAll()
	{
		if (activeItem != null)
			activeItem.Deselect();
		activeItem = null;
	}

	// Empties the inventory; the items in it are destroyed.
	public void CleanUp()
	{
		foreach (InventoryCell cell in cells)
			if (cell.item != null)
				cell.ExtractItem(true);
		activeItem = null;
	}
}
