/*
 * Makes a tk2d UI item draggable along x only: ButtonDown subscribes UpdateBtnPosition to the UI
 * manager's per-input update, and ButtonRelease or OnDisable removes it, with isBtnActive keeping
 * the subscription single. Each update follows the touch and clamps the left edge, and past a
 * threshold the piece slides to its end, the tutorial steps and the component disables itself. The
 * object named Pijlet uses its own limits.
 */
using UnityEngine;

public class Door021Slide : tk2dUIBaseItemControl {

	public tk2dUIManager uiManager;
	private bool isBtnActive = false;
	private GameManager gameManager;
	public RoomController controller;

	public Door021Tutorial tutorialController;
	[HideInInspector]
	public bool isUsed = false;
	private Vector3 offset = Vector3.zero;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable() {
		if (uiItem) {
			uiItem.OnDown += this.ButtonDown;
			uiItem.OnRelease += this.ButtonRelease;
		}
	}

	void OnDisable() {
		if (uiItem) {
			uiItem.OnDown -= this.ButtonDown;
			uiItem.OnRelease -= this.ButtonRelease;
		}
		
		if (isBtnActive) {
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}

	void UpdateBtnPosition() {
		Vector3 pos = CalculateNewPos();
		// Only x follows the finger; y and z stay where they are.
		pos.y = transform.position.y;
		pos.z = transform.position.z;
		transform.position = pos;

		// Example for Pijlet: x below 1.35 is pushed back to 1.35, and at 1.5 or more it finishes
		// by sliding to 2.0; other objects use 1.8, 2.0 and 2.5.
		if (gameObject.name.Equals("Pijlet")) {
			if (transform.localPosition.x < 1.35f) {
				transform.localPosition = new Vector3(1.35f, transform.localPosition.y, transform.localPosition.z);
			} else if (transform.localPosition.x >= 1.5f) {
				AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
				controller.tutorialAnimator.SetInteger("State", 0);
				LeanTween.moveLocalX(gameObject, 2.0f, 0.5f).setOnComplete(() => {
					tutorialController.Tutorial();
				});
				this.gameObject.GetComponent<Collider>().enabled = false;
				isUsed = true;
				// Disabling triggers OnDisable, which drops the update subscription while the drag
				// is still active.
				this.enabled = false;
			}
		} else {
			if (transform.localPosition.x < 1.8f) {
				transform.localPosition = new Vector3(1.8f, transform.localPosition.y, transform.localPosition.z);
			} else if (transform.localPosition.x >= 2.0f) {
				AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
				LeanTween.moveLocalX(gameObject, 2.5f, 0.5f).setOnComplete(() => {
					tutorialController.Tutorial();
				});
				this.gameObject.GetComponent<Collider>().enabled = false;
				isUsed = true;
				this.enabled = false;
			}
		}
	}

	private Vector3 CalculateNewPos() {
		Vector2 screenPos = uiItem.Touch.position;
		Camera myCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		
		// The depth passed is the object's distance from the camera along z, so the touch maps
		// onto the object's own plane.
		Vector3 targetPos = myCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, transform.position.z - myCamera.transform.position.z));
		targetPos.z = transform.position.z;
		targetPos += offset;
		
		return targetPos;
	}

	public void ButtonDown()
	{
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += this.UpdateBtnPosition;
		}
		
		isBtnActive = true;

		// offset is cleared before sampling and then set to the gap between object and touch, so
		// the piece does not jump to the finger on the first update.
		offset = Vector3.zero;
		Vector3 pos = CalculateNewPos();
		offset = transform.position - pos;
	}
	
	public void ButtonRelease() {
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
		}
	   
		isBtnActive = false;
	}
}
