/*
 * A click slides the door down by tween. Only when the tween completes does it move the
 * level-switch region into place, open the door and save room 6 as unlocked.
 */
using UnityEngine;

public class Door005Door : MonoBehaviour
{	
	private GameManager gameManager;
	public RoomController controller;
	public GameObject switchLevelRegion;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClosedDoor(){	
		controller.tutorialAnimator.SetInteger ("State", 0);
		AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);				
		LeanTween.moveLocalY (gameObject, -1.7f, 0.5f).setOnComplete (()=> { OpenThisDoor(); });	
		// The collider is turned off right away so that further clicks cannot start a second tween
		// during the 0.5 s slide.
		GetComponent<Collider> ().enabled = false;
	}

	private void OpenThisDoor(){
		switchLevelRegion.transform.localPosition = new Vector3 (0.4f, 0, -3);
		controller.OpenDoor ();

		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 6)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 6);

		PlayerPrefs.SetInt ("Room006State", 1);
		PlayerPrefs.Save ();
		this.enabled = false;
	}
}
