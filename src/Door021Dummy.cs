/*
 * Cuts open a dummy when it is clicked with the Knife selected and the door state is 0: the knife
 * is taken from the inventory, the cover and gem fade in with particles and sound, the tutorial
 * advances, and the dummy's collider and this component are switched off. With any other item, no
 * item or another door state the click does nothing.
 */
using UnityEngine;

public class Door021Dummy : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject cover;
	public GameObject gem;
	public GameObject particles;

	public Door021Tutorial tutorialController;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickDummy() {
		if (gameManager.GetDoorState() == 0) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null) {
				if (activeItem.name.Equals("Knife")) {
					controller.tutorialAnimator.SetInteger("State", 0);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

					AudioSource.PlayClipAtPoint(gameManager.sndCottonRip, Vector3.zero);
					particles.SetActive(true);
					LeanTween.alpha(cover, 1.0f, 0.5f);
					LeanTween.alpha(gem, 1.0f, 0.5f);
					this.gameObject.GetComponent<Collider>().enabled = false;
					tutorialController.Tutorial();
					this.enabled = false;
				}
			}
		}
	}
}
