/*
 * Cutting with KnifeItem consumes the knife and enables this object's own PickedItem. After 0.1 s,
 * through Invoke, it clicks that item, deselects all items, sets its select and deselect states
 * and updates the tutorial.
 */
using System;
using UnityEngine;

public class Door010Biruchina : MonoBehaviour
{		
	private GameManager gameManager;
	public RoomController controller;
	private bool isUsed;
	public Door010Tutorial tutorialController;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void CutBiruchina(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem (); 

			if (item != null && item.name.Equals ("KnifeItem")) {
				AudioSource.PlayClipAtPoint (gameManager.sndRustle, Vector3.zero);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				gameObject.GetComponent<PickedItem> ().enabled = true;
				Invoke ("Delay", 0.1f);
			}
		}
	}

	/// <summary>
	/// Runs 0.1 s after the cut. stateOnSelect is set from GetCurrentCelId of the item's current
	/// cell, which is read after Click.
	/// </summary>
	private void Delay(){
		gameObject.GetComponent<PickedItem> ().Click ();
		gameManager.GetInventoryController ().DeselectAll ();
		gameObject.GetComponent<PickedItem> ().stateOnDeselect = 6;
		gameObject.GetComponent<PickedItem> ().stateOnSelect = gameObject.GetComponent<PickedItem>().GetCurrentCelId(gameObject.GetComponent<PickedItem>().currentCell);
		tutorialController.Tutorial ();
	}
}
