/*
 * A crank turned by dragging: OnDown and OnRelease toggle isUsed, and while it is set, Update
 * rotates the handle toward the pointer and lowers the lift on every frame the angle changes. When
 * the lift reaches local y 0.7, the crank releases, its collider turns off and the door opens,
 * saving room 7.
 */
using UnityEngine;

public class Door006Handler : MonoBehaviour 
{
	private GameManager gameManager;
	public RoomController controller;
	private float angle = 0;
	private float previousAngle = 0;
	private Vector3 mousePosition;
	private bool isUsed;
	public GameObject lift;
	public GameObject switchLevelRegion;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OnDown(){
		isUsed = true;
		AudioSource.PlayClipAtPoint (gameManager.sndTouch2, Vector3.zero);
	}

	public void OnRelease(){
		isUsed = false;		
	}

	void Update(){
		if (isUsed) {			
			previousAngle = transform.eulerAngles.z;			
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint (mousePosition);
			angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);
			// Vector2.Angle is unsigned (0 to 180), so the sign comes from whether the pointer is
			// above the handle, and 5 degrees are added in both cases. Example: a pointer straight
			// below gives -90 + 5 = -85.
			transform.eulerAngles = new Vector3 (0, 0, transform.position.y < mousePosition.y ?  angle + 5 : -angle + 5);
			if (previousAngle != transform.eulerAngles.z) {
				// The lift drops 2 units per second of frame time, and only while the crank is
				// actually turning.
				lift.transform.localPosition = new Vector2 (0.35f, lift.transform.localPosition.y - 2 * Time.deltaTime);
			}
			if (lift.transform.localPosition.y <= 0.7f) {
				controller.tutorialAnimator.SetInteger ("State", 0);
				AudioSource.PlayClipAtPoint (gameManager.sndBlow, Vector3.zero);
				OnRelease ();
				GetComponent<Collider> ().enabled = false;
				OpenThisDoor ();
			}		
		}	   
	}

	private void OpenThisDoor(){
		switchLevelRegion.transform.localPosition = new Vector3 (0.35f, -.35f, -1);
		controller.OpenDoor ();

		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 7)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 7);

		PlayerPrefs.SetInt ("Room007State", 1);
		PlayerPrefs.Save ();
		this.enabled = false;
	}
}
