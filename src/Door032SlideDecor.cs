/*
 * Lets the player drag an object sideways with a tk2d UI touch until it passes the left limit,
 * then slides it away and unlocks the next piece. ButtonDown subscribes UpdateBtnPosition to the
 * UI manager's per-input update and records the grab offset, and ButtonRelease unsubscribes it.
 * While dragging, each update makes the object follow the touch on x only and holds it at
 * rightBorder. Once it drops below leftBorder, the object ends the drag and tweens to moveTo. When
 * the tween finishes, it enables part's collider and asks Door032Tutorial for the next hint.
 */
using UnityEngine;

public class Door032SlideDecor : tk2dUIBaseItemControl 
{
	public tk2dUIManager uiManager;
	/// <summary>
	/// True while UpdateBtnPosition is attached to OnInputUpdate; it prevents a second subscription
	/// and tells OnDisable whether to detach.
	/// </summary>
	bool isBtnActive = false;
	GameManager gameManager;
	public RoomController controller;
	public GameObject part;
	public float leftBorder;
	public float rightBorder;
	public float moveTo;
	public Door032Tutorial tutorialController;
	
	private Vector3 offset = Vector3.zero;
	
	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void OnEnable()
	{
		if (uiItem)
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		if (isBtnActive)
		{
			// The handler is removed only while a UI manager instance exists, so teardown does not
			// rely on Instance.
			if (tk2dUIManager.Instance__NoCreate != null)
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition()
	{
		Vector3 newPos = CalculateNewPos();
		newPos.y = transform.position.y;
		newPos.z = transform.position.z;
		transform.position = newPos;
		
		if(this.transform.localPosition.x > rightBorder)
		{
			this.transform.localPosition = new Vector3(rightBorder, this.transform.localPosition.y, this.transform.localPosition.z);
		} else if(this.transform.localPosition.x < leftBorder)
		{
			ButtonRelease();
			controller.tutorialAnimator.SetInteger("State", 0);
			this.GetComponent<Collider>().enabled = false;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocalX(this.gameObject, moveTo, 0.5f).setOnComplete(()=>
			{
				part.GetComponent<Collider>().enabled = true;
				tutorialController.Tutorial();
			});
			
			this.enabled = false;
		}
	}
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		
		Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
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
		
		
		// Offset is zeroed first so CalculateNewPos returns the raw touch point; for example, an
		// object at x=2 grabbed at x=1.5 gets offset 0.5, so it does not jump to the finger.
		offset = Vector3.zero;
		Vector3 vOrigPos = CalculateNewPos();
		offset = transform.position - vOrigPos;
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
