/*
 * Flies a gem to the local position stored in gem when clicked and shrinks it to 0.7 scale over
 * the same time. On arrival it marks itself used and asks the stone controller to check all gems.
 */
using UnityEngine;

public class Door021Gem : MonoBehaviour {
	public Vector3 gem;
	public bool isUsed;
	public Door021StoneController stoneController;

	private GameManager gameManager;
	public RoomController controller;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickGemItem() {
		// Travel time grows with distance, one second per six local units. Example: a gem 3 units
		// away takes 0.5 s.
		float duration = Vector2.Distance(gameObject.transform.localPosition, gem) / 6;
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
		controller.tutorialAnimator.SetInteger("State", 0);
		LeanTween.moveLocal(gameObject, gem, duration).setOnComplete(() => {
			isUsed = true;
			stoneController.CheckGems();
		});
		LeanTween.scale(gameObject, new Vector3(0.7f, 0.7f, 0.7f), duration);
		// The collider goes off at once so a second click during the flight is ignored.
		this.gameObject.GetComponent<Collider>().enabled = false;
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
	}
}
