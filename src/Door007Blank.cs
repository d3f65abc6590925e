/*
 * Shows and hides a panel by tweening its local y to 0 or 5, with isUsed blocking repeat calls.
 * The collider is enabled only once the show tween finishes and is disabled before hiding.
 * OpenThisDoor is called by Door007CheckSymbol and saves room 8 as unlocked.
 */
using UnityEngine;

public class Door007Blank : MonoBehaviour 
{
	private bool isUsed;
	private GameManager gameManager;
	public RoomController controller;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ShowBlank(){
		if(!isUsed){	
			controller.tutorialAnimator.SetInteger ("State", 0);
			isUsed = true;
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);	
			LeanTween.moveLocalY (gameObject, 0, 1f).setOnComplete (()=> { controller.tutorialAnimator.SetInteger ("State", 2); GetComponent<Collider> ().enabled = true; });	
		}
	}

	public void HideBlank(){
		if(isUsed){
			controller.tutorialAnimator.SetInteger ("State", 0);
			GetComponent<Collider> ().enabled = false;
			// isUsed is cleared only when the hide tween completes, so ShowBlank is ignored until
			// then.
			LeanTween.moveLocalY (gameObject, 5, 1f).setOnComplete (()=> { controller.tutorialAnimator.SetInteger ("State", 1); isUsed = false;});	
		}
	}

	public void OpenThisDoor(){
		controller.OpenDoor ();

		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 8)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 8);

		PlayerPrefs.SetInt ("Room008State", 1);
		PlayerPrefs.Save ();
		this.enabled = false;
	}
}
