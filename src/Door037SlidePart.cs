/*
 * A draggable slider for door 37 built on tk2d UI events. ButtonDown subscribes UpdateBtnPosition
 * to the UI manager's input update and stores the grab offset. While the slider is held it follows
 * the touch along x only, clamped to -1.6..1.6 locally. Beyond ±0.8 its collider turns off and
 * Door037Tutorial re-evaluates. ButtonRelease and OnDisable remove the subscription.
 */
using UnityEngine;

public class Door037SlidePart : tk2dUIBaseItemControl {

	private bool isBtnActive;
	private GameManager gameManager;
	public tk2dUIManager uiManager;
	public RoomController controller;
	public Door037Tutorial tutorial;

	//---------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	private void OnEnable() {
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	private void OnDisable() {
		if (uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}

		// Removes the update handler only during a drag, and only if the UI manager still exists.
		if (isBtnActive) {
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}

	/// <summary>
	/// Offset from the touch point to the slider at press time, so the slider keeps its grab point
	/// instead of jumping to the finger.
	/// </summary>
	private Vector3 offset = Vector3.zero;
	private void UpdateBtnPosition()
	{
		Vector3 target = CalculateNewPos();
		// Keeps world y and z, so only x follows the touch.
		target.y = transform.position.y;
		target.z = transform.position.z;
		transform.position = target;
		
		// Clamps local x; dragging to 2.0 holds the slider at 1.6.
		if(transform.localPosition.x < -1.6f){
			transform.localPosition = new Vector3(-1.6f, transform.localPosition.y, transform.localPosition.z);
		}else if(transform.localPosition.x > 1.6f){
			transform.localPosition = new Vector3(1.6f, transform.localPosition.y, transform.localPosition.z);
		}

		// Past 0.8 either way the part counts as pulled. Door037Tutorial tests exactly this
		// disabled collider.
		if(transform.localPosition.x < -0.8f){
			GetComponent<Collider>().enabled = false;
			tutorial.Tutorial();
		}else if(transform.localPosition.x > 0.8f){
			GetComponent<Collider>().enabled = false;
			tutorial.Tutorial();
		}
	}
	
	private Vector3 CalculateNewPos() {
		Vector2 touch = uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		
		// The depth is the camera-to-slider distance, so the touch maps onto the slider's plane.
		Vector3 target = cam.ScreenToWorldPoint(new Vector3(touch.x, touch.y, transform.position.z - cam.transform.position.z));
		target.z = transform.position.z;
		target += offset;
		return target;
	}
	
	public void ButtonDown() {
		// The guard prevents a second subscription if a press arrives during a drag.
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;
		offset = Vector3.zero;
		Vector3 target = CalculateNewPos();
		// The offset is cleared first so CalculateNewPos returns the raw touch point.
		offset = transform.position - target;

		AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);

	}
	
	public void ButtonRelease() {
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;

		AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);

	}
}
