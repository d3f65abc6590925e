/*
 * Makes a butterfly draggable. On press it subscribes to the tk2d UI manager's input updates and
 * follows the finger, keeping the grab offset. When it comes within 0.3 local units of the lamp it
 * stops dragging, flies into the lamp, shrinks, settles at a random spot and brightens the glow.
 * Released anywhere else, it flies back to its start position over 1 s and then refreshes the
 * hint. isBtnActive tracks the input subscription so that release and OnDisable remove it exactly
 * once.
 */
using UnityEngine;

public class Door015Butterfly : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	/// <summary>
	/// True exactly while UpdateBtnPosition is subscribed; it guards against subscribing or
	/// unsubscribing twice.
	/// </summary>
	private bool isBtnActive;
		private GameManager gameManager;
		public RoomController controller;
		/// <summary>
		/// Distance from the finger to the butterfly at press time, so the butterfly does not jump
		/// to centre on the finger.
		/// </summary>
		private Vector3 offset = Vector3.zero;
	private Vector2 startPos;
	public GameObject lamp;
	public GameObject glow;
	public bool inLamp;
	public Door015ButterflyController buttController;
		// Use this for initialization
		void Start ()
		{
				gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		// Recorded once in Start and used as the fly-back target.
		startPos=transform.localPosition;
		}

		void OnEnable ()
		{
				// Handlers are added here and removed in OnDisable, so they stay paired across
				// enable and disable.
				if (uiItem) {
						uiItem.OnDown += ButtonDown;
						uiItem.OnRelease += ButtonRelease;
			
				}
		}

		void OnDisable ()
		{
				if (uiItem) {
						uiItem.OnDown -= ButtonDown;
						uiItem.OnRelease -= ButtonRelease;
				}
				// If the component is disabled mid-drag, the per-frame subscription is removed as
				// well.
				if (isBtnActive) {
						if (tk2dUIManager.Instance__NoCreate != null) {
								tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
						}
						isBtnActive = false;
				}
		}

		private void UpdateBtnPosition ()
		{
				Vector3 pos = CalculateNewPos ();
				pos.z = transform.position.z;
		transform.position = pos;
		// Compares local positions as Vector2, so z is ignored; the snap radius is 0.3.
		if(Vector2.Distance(transform.localPosition,lamp.transform.localPosition)<0.3f){
			inLamp=true;
			buttController.Tutorial();
			// inLamp is set before ButtonRelease, so the release stops the drag but skips the
			// fly-back branch.
			GetComponent<Collider>().enabled=false;
			ButtonRelease ();
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocal (gameObject,new Vector2(lamp.transform.localPosition.x,lamp.transform.localPosition.y+0.2f) , 0.2f).setEase (LeanTweenType.easeInOutQuad).setOnComplete (delegate() {
				LeanTween.scale(gameObject,new Vector2(0.3f,0.3f) , 0.2f).setEase (LeanTweenType.easeInOutQuad);
				LeanTween.moveLocalY (gameObject, lamp.transform.localPosition.y-Random.Range(0.35f,0.1f), 0.3f).setEase (LeanTweenType.easeInOutQuad);
				LeanTween.moveLocalX (gameObject, lamp.transform.localPosition.x+Random.Range(-0.05f,0.06f), 0.3f).setEase (LeanTweenType.easeInOutQuad);
				// Each arrival adds 0.25 to the glow's current alpha, e.g. 0 → 0.25 → 0.5.
				LeanTween.alpha (glow, glow.GetComponent<tk2dSprite>().color.a+0.25f, 0.5f).setEase (LeanTweenType.easeInOutQuad);
			});
		}
		}

		private Vector3 CalculateNewPos ()
		{
				Vector2 touchPos = uiItem.Touch.position;
				Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl (gameObject);

				Vector3 pos = uiCamera.ScreenToWorldPoint (new Vector3 (touchPos.x, touchPos.y, transform.position.z - uiCamera.transform.position.z));
				pos.z = transform.position.z;
				pos += offset;
				return pos;
		}

		public void ButtonDown ()
	{
				if (isBtnActive == false) {
						tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
				}
		AudioSource.PlayClipAtPoint (gameManager.sndTouch, Vector3.zero);
		isBtnActive = true;
		offset = Vector3.zero;
		// offset is zeroed first so CalculateNewPos returns the raw finger point; the grab offset
		// is then the butterfly's position minus that point.
		Vector3 fingerPos = CalculateNewPos ();
		offset = transform.position - fingerPos;
	}

		public void ButtonRelease ()
		{
				if (isBtnActive == true) {
						tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
				}
		isBtnActive = false;
		// A drop outside the lamp resets the hint to 0; Tutorial runs only after the 1 s return
		// finishes.
		if(!inLamp){
		controller.tutorialAnimator.SetInteger("State",0);
				AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);
		LeanTween.moveLocal (gameObject,startPos , 1f).setEase (LeanTweenType.easeInOutQuad).setOnComplete (delegate() {
			buttController.Tutorial ();
		});
		}
		}
}
