/*
 * Lets the player drag the spear vertically and, once it is pulled high enough, pushes it up out
 * of the way and unlocks the next piece. Input wiring matches the other sliders: ButtonDown
 * subscribes UpdateBtnPosition and stores an offset, and ButtonRelease unsubscribes. Unlike them,
 * this class works in local coordinates and uses fixed limits. It holds the spear at y 0.65 and
 * finishes above 1.5 by tweening to 2.2. After the tween it plays a tick, enables part's collider
 * and refreshes the tutorial.
 */
using UnityEngine;

public class Door032SlideSpear : tk2dUIBaseItemControl 
{
	public tk2dUIManager uiManager;
	bool isBtnActive = false;
	GameManager gameManager;
	public RoomController controller;
	public GameObject part;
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
		// Only y follows the touch; x and z are kept from the current local position.
		newPos.x = this.transform.localPosition.x;
		newPos.z = this.transform.localPosition.z;
		this.transform.localPosition = newPos;
		
		// For example, a drag reaching local y 0.5 is snapped back to 0.65, while one reaching 1.6
		// ends the drag and sends the spear to 2.2.
		if(this.transform.localPosition.y < 0.65f)
		{
			this.transform.localPosition = new Vector3(this.transform.localPosition.x, 0.65f, this.transform.localPosition.z);
		} else if(this.transform.localPosition.y > 1.5f)
		{
			ButtonRelease();
			controller.tutorialAnimator.SetInteger("State", 0);
			this.GetComponent<Collider>().enabled = false;
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocalY(this.gameObject, 2.2f, 0.5f).setOnComplete(()=>
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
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
		
		Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.localPosition.z - cam.transform.localPosition.z));
		newPos.z = transform.localPosition.z;
		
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
		// The offset is taken in local space to match the localPosition writes in
		// UpdateBtnPosition.
		offset = transform.localPosition - vOrigPos;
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
