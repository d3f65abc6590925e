/*
 * Breaks a stone when it is hit with the item named Hummer selected and the door state is 0. The
 * item is taken from the inventory, and the stone fades out while its broken version and a gem
 * fade in with particles and sound. The tutorial then advances, and the collider and this
 * component are turned off.
 */
using UnityEngine;

public class Door021Stone : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject crashStone;
	public GameObject gem;
	public GameObject particles;

	public Door021Tutorial tutorialController;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void HitStone() {
		if (gameManager.GetDoorState() == 0) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null) {
				if (activeItem.name.Equals("Hummer")) {
					controller.tutorialAnimator.SetInteger("State", 0);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					
					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
					particles.SetActive(true);
					LeanTween.alpha(crashStone, 1.0f, 0.5f);
					LeanTween.alpha(gameObject, 0.0f, 0.5f);
					LeanTween.alpha(gem, 1.0f, 0.5f);
					this.gameObject.GetComponent<Collider>().enabled = false;
					tutorialController.Tutorial();
					this.enabled = false;
				}
			}
		}
	}
}
