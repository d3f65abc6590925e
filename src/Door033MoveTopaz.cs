/*
 * Lets the player drag the shattered topaz to the right to uncover the key. Door033Topaz enables
 * this component after the hammer blow. Input wiring matches the Door032 sliders: ButtonDown
 * subscribes UpdateBtnPosition and stores the grab offset, and ButtonRelease unsubscribes. The
 * topaz follows the touch on x only and is held at local x -0.05. Past 0.2 it shows hint 5, ends
 * the drag, turns off its own collider, enables the key collider and tweens to x 0.5.
 */
using UnityEngine;

public class Door033MoveTopaz : tk2dUIBaseItemControl 
{
	public tk2dUIManager uiManager;
	bool isBtnActive = false;
	GameManager gameManager;
	public RoomController controller;
	public Collider key;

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
		
		// For example, a drag to local x -0.1 snaps back to -0.05, while one reaching 0.25
		// triggers the reveal.
		if(this.transform.localPosition.x < -0.05f)
		{
			this.transform.localPosition = new Vector3(-0.05f, this.transform.localPosition.y, this.transform.localPosition.z);
		} else if(this.transform.localPosition.x > 0.2f)
		{
			controller.tutorialAnimator.SetInteger("State", 5);
			ButtonRelease();
			this.GetComponent<Collider>().enabled = false;
			// The key becomes clickable at the moment of crossing, before the topaz has finished
			// sliding to 0.5.
			key.enabled = true;
			LeanTween.moveLocalX(this.gameObject, 0.5f, 0.5f);
		}
	}
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		
		// The depth is the camera-to-object z distance, so the touch converts into the topaz's
		// plane.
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
