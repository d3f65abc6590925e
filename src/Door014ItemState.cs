/*
 * Maps the name of the cell holding this picked item to its pickup and deselect states and the
 * matching tutorial hint.
 */
using UnityEngine;

public class Door014ItemState : MonoBehaviour
{
		private PickedItem item;
	public RoomController controller;
	void Start ()
	{
		item = gameObject.GetComponent<PickedItem> ();
	}

		public void ChangeItemState ()
		{
				// Only Cell01 to Cell03 are handled; any other cell name leaves the item and the
				// animator unchanged. currentCell must be set.
				switch (item.currentCell.name) {
				case"Cell01":
					item.stateOnPickup = 1;
					item.stateOnDeselect = 1;
			controller.tutorialAnimator.SetInteger("State",1);
						break;
				case"Cell02":
					item.stateOnPickup = 2;
					item.stateOnDeselect = 2;
			controller.tutorialAnimator.SetInteger("State",2);
						break;
				case"Cell03":
					item.stateOnPickup = 3;
					item.stateOnDeselect = 3;
			controller.tutorialAnimator.SetInteger("State",3);
						break;
		}

	}
}
