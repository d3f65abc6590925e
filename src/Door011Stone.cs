/*
 * Makes one stone in the room 11 puzzle step through five heights on successive clicks, while it
 * bobs idly between clicks. Each click cancels the bob and drops the stone to the next height over
 * 0.5 s. It then asks the controller to test the combination immediately, and, once the drop
 * finishes, to move the touch hint and restart the bob.
 */
using UnityEngine;

public class Door011Stone : MonoBehaviour
{
	/// <summary>
	/// Holds the index of the next target, not the current one: 0 sends the stone to -2, 1 to -1.6,
	/// 2 to -1.2, 3 to -0.8 and 4 to -0.4, after which it wraps to 0. So a switcher of 1 means the
	/// stone rests at -2.
	/// </summary>
	public int switcher;
	private GameManager gameManager;
	public Door011StoneController stoneController;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		MoveStone();
	}

	public void ClickStone ()
	{
		AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);
		// Stops the idle bob first so it does not fight the drop tween over the Y position.
		LeanTween.cancel (gameObject);
		switch (switcher) {
				case 0:
				// The collider stays off during the drop, so a second click cannot start another
				// tween mid-move; the completion callback turns it back on.
				GetComponent<Collider>().enabled=false;
						LeanTween.moveLocalY (gameObject, -2f, 0.5f).setOnComplete (delegate() {stoneController.Tutorial();MoveStone();GetComponent<Collider>().enabled=true;});
						switcher++;
						break;
				case 1:
				GetComponent<Collider>().enabled=false;
						LeanTween.moveLocalY (gameObject, -1.6f, 0.5f).setOnComplete (delegate() {stoneController.Tutorial();MoveStone();GetComponent<Collider>().enabled=true;});
						switcher++;
						break;
				case 2:
				GetComponent<Collider>().enabled=false;
						LeanTween.moveLocalY (gameObject, -1.2f, 0.5f).setOnComplete (delegate() {stoneController.Tutorial();MoveStone();GetComponent<Collider>().enabled=true;});
						switcher++;
						break;
				case 3:
				GetComponent<Collider>().enabled=false;
						LeanTween.moveLocalY (gameObject, -0.8f, 0.5f).setOnComplete (delegate() {stoneController.Tutorial();MoveStone();GetComponent<Collider>().enabled=true;});
						switcher++;
						break;
				case 4:
				GetComponent<Collider>().enabled=false;
						LeanTween.moveLocalY (gameObject, -0.4f, 0.5f).setOnComplete (delegate() {stoneController.Tutorial();MoveStone();GetComponent<Collider>().enabled=true;});
						switcher = 0;
						break;
		}
		// Runs right away with the already advanced switcher, before the drop tween has finished.
		stoneController.CheckStones ();
	}
	void MoveStone(){
		// One random duration is shared by the up and down halves, so a full bob takes between 3
		// and 5 seconds.
		float duration=Random.Range(1.5f,2.5f);
		// Targets are relative to the Y value read when each tween starts, so the bob centres on
		// wherever the stone is when MoveStone is called.
		LeanTween.moveLocalY (gameObject, this.transform.localPosition.y + 0.1f,duration ).setEase (LeanTweenType.easeInOutQuad).setOnComplete (delegate() {
			LeanTween.moveLocalY (gameObject, this.transform.localPosition.y - 0.1f,duration ).setEase (LeanTweenType.easeInOutQuad).setOnComplete (delegate() {
				Repeat ();
			});
		});
	}
	/// <summary>
	/// Restarts the loop, which keeps running until LeanTween.cancel is called on this object.
	/// </summary>
	void Repeat(){
		MoveStone ();
	}
}
