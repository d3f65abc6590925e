/*
 * Waits until this object's renderer is enabled, then once stores the current cell id as its
 * PickedItem deselect state, updates the tutorial and disables itself.
 */
using UnityEngine;

public class Door010EntityController : MonoBehaviour 
{
	public bool isUsed;
	public Door010Tutorial tutorialController;

	void Update(){
		if (GetComponent<Renderer> ().enabled && !isUsed) {
			isUsed = true;
			gameObject.GetComponent<PickedItem> ().stateOnDeselect = gameObject.GetComponent<PickedItem>().GetCurrentCelId(gameObject.GetComponent<PickedItem>().currentCell);
			tutorialController.Tutorial ();
			this.enabled = false;
		}
	}
}
