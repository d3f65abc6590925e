using UnityEngine;

/// <summary>
/// One inventory cell, named "Cell01", "Cell02", …; holds at most one item.
/// </summary>
public class InventoryCell : MonoBehaviour
{
	public InventoryController inventory;
	public PickedItem item;

	// Takes the item out of the cell; a used item (destroy) is destroyed, else it is left to its room.
	public void ExtractItem(bool destroy = false)
	{
		PickedItem extracted = item;
		item = null;
		if (extracted == null)
			return;
		if (inventory.GetActiveItem() == extracted)
			inventory.SetActiveItem(null);
		if (destroy)
			Destroy(extracted.gameObject);
		else
			// Out of the inventory it can't be tapped until its room turns the collider back on.
			SetTappable(extracted, false);
	}

	internal void PutItem(PickedItem newItem)
	{
		item = newItem;
		newItem.transform.parent = transform;
		newItem.transform.localPosition = Vector3.zero;
		// An item in a cell is tapped to select it, even one whose room turned its collider off.
		SetTappable(newItem, true);
	}

	private static void SetTappable(PickedItem target, bool tappable)
	{
		Collider collider = target.GetComponent<Collider>();
		if (collider != null)
			collider.enabled = tappable;
	}
}
