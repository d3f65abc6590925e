/*
 * Mirrors the decor slider for a piece dragged to the right: the object is held at leftBorder and
 * finishes once it moves past rightBorder. ButtonDown and ButtonRelease attach and detach
 * UpdateBtnPosition from the UI manager's input update. The update moves the object on x only,
 * using the grab offset. On finishing, it plays a sound, tweens to moveTo, disables its own
 * collider and this component, then enables part's collider and refreshes the tutorial hint.
 */
using UnityEngine;

public class Door032SlideRight : tk2dUIBaseItemControl 
{
	public tk2dUIManager uiManager;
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
		
		if(this.transform.localPosition.x < leftBorder)
		{
			this.transform.localPosition = new Vector3(leftBorder, this.transform.localPosition.y, this.transform.localPosition.z);
		}
		else if(this.transform.localPosition.x > rightBorder)
		{
			// Releasing before the tween starts stops further input updates from dragging the
			// piece while it slides to moveTo.
			ButtonRelease();
			controller.tutorialAnimator.SetInteger("State", 0);
			
			this.GetComponent<Collider>().enabled = false;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocalX(this.gameObject, moveTo, 0.5f).setOnComplete(()=>
			{
				part.GetComponent<Collider>().enabled = true;
				tutorialController.Tutorial();
			});
			
			// Disabling the component runs OnDisable, which detaches the OnDown and OnRelease
			// handlers, so the piece cannot be grabbed again.
			this.enabled = false;
		}
	}
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		
		// The depth passed in is the camera-to-object distance along z, so the converted touch
		// point lies in the object's plane.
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
