/*
 * Turns a press and release on a puzzle tile into a swipe: the press selects the tile's cell in
 * the controller and records the pointer, and the release converts the drag into one of four grid
 * directions.
 */
using UnityEngine;

public class Door020Item : MonoBehaviour {
	public Door020CellController cellController;

	private Vector2 prePos;
	public Vector2 startPos;
	
	private GameManager gameManager;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startPos = transform.localPosition;
	}

	public void RestartPosition() {
		transform.localPosition = startPos;
	}

	public void OnDown() {
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
		cellController.GetCellByMatrixCoords(this);
		prePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	public void OnRelease() {
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
		Vector2 newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Drags of 0.2 world units or less are ignored.
		if (Vector2.Distance(prePos, newPos) > 0.2f) {
			float angle = Vector2.Angle(newPos - prePos, Vector2.right);
			// Crossing with right gives z = -dy, so downward drags get 360 - angle; a
			// straight-down drag gives 90, then 270, which MoveItem maps to CheckCell(0, 1).
			if (Vector3.Cross(newPos - prePos, Vector2.right).z > 0) {
				angle = 360f - angle;
			}
			MoveItem(angle);
		}
	}
	
	private void MoveItem(float angle) {
		// Sectors of 90 degrees around up, left and down; everything else, from 315 up and below
		// 45, counts as right.
		if (angle < 135f && angle >= 45f) {
			cellController.CheckCell(0, -1);
		} else if (angle < 225f && angle >= 135f) {
			cellController.CheckCell(-1, 0);
		} else if (angle < 315f && angle >= 225f) {
			cellController.CheckCell(0, 1);
		} else {
			cellController.CheckCell(1, 0);
		}
	}
}
