/*
 * Clicking the golem with the Hummer item counts hits: the first two play a hurt animation and a
 * delayed moan. The third fades out every listed object, fades in the rubble pile and disables
 * this script. A click with any other item plays a tick, sets GolemState to 1 and plays a delayed
 * roar.
 */
using System;
using UnityEngine;

public class Door009HitGolem : MonoBehaviour
{	
	private GameManager gameManager;
	public Animator golem;
	public GameObject golemPile;
	private int hits;
	public GameObject[] objects;
	public RoomController controller;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void HitGolem(){	
		// The collider is turned off before any check, so every click disables it whatever the
		// outcome.
		GetComponent<Collider>().enabled = false;
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();

			if (item != null && item.name.Equals ("Hummer")) {
				// The third hammer hit (hits > 2) destroys the golem; earlier hits play the hurt
				// animation.
				hits++;
				AudioSource.PlayClipAtPoint (gameManager.sndBlow, Vector3.zero);
				if (hits > 2) {	
					item.stateOnSelect = 4;
					controller.tutorialAnimator.SetInteger ("State", 2);
					AudioSource.PlayClipAtPoint (gameManager.sndMonsterDestroy, Vector3.zero);
					item.Deselect ();
					foreach (GameObject obj in objects) {						
						LeanTween.alpha (obj, 0, 1f).setOnComplete (() => {
							obj.SetActive (false);
						});
					}
					golemPile.SetActive (true);
					LeanTween.alpha (golemPile, 1, 0.7f);
					GetComponent<Collider> ().enabled = false;
					this.enabled = false;
				} else {
					controller.tutorialAnimator.SetInteger ("State", 0);
					golem.SetInteger ("GolemState", 2);
					// Invoke calls the private Delay methods by name after 0.4 s or 0.5 s, so
					// renaming them would stop the sounds without any compile error.
					Invoke ("Delay1", 0.4f);
				}
			} else {
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
				golem.SetInteger ("GolemState", 1);
				Invoke ("Delay", 0.5f);
			}		
		}
	}

	private void Delay(){
		AudioSource.PlayClipAtPoint (gameManager.sndRoarMonster, Vector3.zero);
	}

	private void Delay1(){
		AudioSource.PlayClipAtPoint (gameManager.sndMoanMonster, Vector3.zero);
	}

	private void Tutorial(){
		controller.tutorialAnimator.SetInteger ("State", 3);
	}
}
