/*
 * A tk2d UI control dragged sideways: pressing subscribes UpdateBtnPosition to the UI manager's
 * input update, and releasing or disabling unsubscribes it. While subscribed, the object follows
 * the touch on x only and is clamped at local x 0.3. Reaching local x 0 or less enables the door
 * collider and turns this control off. Update moves the tutorial object to local zero once, on the
 * first frame that room 3 is active.
 */
using UnityEngine;

public class Door003SlideWood : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;

	private bool isBtnActive = false;	
	private GameManager gameManager;
	public RoomController controller;
	public GameObject door;
	public GameObject tutorial;
	private bool isUsed;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	void Update () {
		if (gameManager.GetActiveRoomId() == 3) {
			if (!isUsed) {
				isUsed = true;
				tutorial.transform.localPosition = Vector3.zero;
			}
		}
	}

	void OnEnable()
	{	
		if (uiItem)
		{
			uiItem.OnDown += ButtonDown;		//event bind
			uiItem.OnRelease += ButtonRelease;  //event bind
		}
	}
	
	void OnDisable()
	{	
		if (uiItem)
		{
			uiItem.OnDown -= ButtonDown;		//event unbind
			uiItem.OnRelease -= ButtonRelease;	//event unbind
		}
		// Deactivate button		
		if (isBtnActive)
		{	
			if (tk2dUIManager.Instance__NoCreate != null)
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			} 
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition()
	{
		Vector3 targetPos = CalculateNewPos();
		targetPos.y = transform.position.y;
		targetPos.z = transform.position.z;
		transform.position = targetPos;

		// Example: a drag to local x 0.45 is pulled back to 0.3, while a drag to -0.02 finishes
		// the puzzle.
		if (transform.localPosition.x > 0.3f) {
			transform.localPosition = new Vector3 (0.3f, transform.localPosition.y, transform.localPosition.z); 
		}
		else if (transform.localPosition.x <= 0) {			
			controller.tutorialAnimator.SetInteger("State", 2);
			AudioSource.PlayClipAtPoint (gameManager.sndTouch, Vector3.zero);
			GetComponent<Collider>().enabled = false;
			door.GetComponent<Collider>().enabled = true;
			this.enabled = false;
		}
	}

	private Vector3 offset = Vector3.zero;
	
	Vector3 CalculateNewPos()
	{	
		Vector2 touchPos = uiItem.Touch.position;
		Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 newPos = uiCam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - uiCam.transform.position.z));
		newPos.z = transform.position.z;
		newPos += offset;
		return newPos;
	}
	
	public void ButtonDown()
	{
		if (!isBtnActive) 
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;

		offset = Vector3.zero;		
		Vector3 newPos = CalculateNewPos();		
		// The offset is the gap between the object and the touch at press time. It is zeroed first
		// so that CalculateNewPos returns the raw touch point, and keeping it stops the object
		// from jumping under the finger.
		offset = transform.position - newPos;
	}
	
	
	public void ButtonRelease()
	{	
		if (isBtnActive) 
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}	
}
