/*
 * Handles the puzzle's reset button and the frame around the grid: Reset puts the fifteen tiles
 * back to their recorded start positions and restores the controller, ShowFrame slides the frame
 * in, and HideFrame slides it out once the puzzle is solved.
 */
using UnityEngine;

public class Door020Reset : MonoBehaviour {
	public Door020CellController cellController;
	public Door020Item[] itemsController; 
	private GameManager gameManager;

	public GameObject frame;
	public GameObject framePic;
	public GameObject button;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Reset() {
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
		// Tweens are cancelled first so an unfinished slide cannot move a tile after it is put
		// back.
		for (int i = 0; i < 15; i++) {
			LeanTween.cancel(itemsController[i].gameObject);
			itemsController[i].transform.localPosition = itemsController[i].startPos;
		}
		cellController.Reset();
	}

	public void ShowFrame() {
		// Moves the hint pointer aside while the frame slides in.
		cellController.touch.transform.position = new Vector3(5f, 5f, 0f);
		button.GetComponent<Collider>().enabled = false;
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		// When the frame arrives its collider is turned off, Tutorial runs, and the frame picture
		// fades out a second later through Delay.
		LeanTween.moveLocalY(frame, 0.7f, 0.5f).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() => {
			cellController.Tutorial();
			frame.GetComponent<Collider>().enabled = false;
			Invoke("Delay", 1.0f);
		});
		LeanTween.moveLocalY(gameObject, -2f, 0.5f).setEase(LeanTweenType.easeInOutQuad);
	}

	private void Delay() {
		LeanTween.alpha(framePic, 0f, 0.5f);
	}

	public void HideFrame() {
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		button.GetComponent<tk2dSprite>().SetSprite("Complete_Puzzle");
		LeanTween.moveLocalY(frame, 5.5f, 0.5f).setEase(LeanTweenType.easeInOutQuad);
		LeanTween.moveLocalY(gameObject, -4f, 0.5f);
		this.enabled = false;
	}
}
