/*
 * Three-digit lock of door 38. ShowLock and HideLock slide it to local y 0 or 6 and switch its
 * collider. CheckCode runs after each Door038Number change and tests the digits in order against
 * 5, 0 and 3, setting tutorial State 2, 3 or 4. A full match disables the ball and digit
 * colliders, slides the lock away and opens the door.
 */
using UnityEngine;

public class Door038LockController : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public Door038Number[] numbers;
	public Collider ball;

	//------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	//-------------------
	public void ShowLock(){
		controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		LeanTween.moveLocalY(gameObject, 0f, 1f).setOnComplete(() => {
			// The lock can be clicked only after it has finished sliding in.
			GetComponent<Collider>().enabled = true;
			controller.tutorialAnimator.SetInteger("State", 2);
		});
	}

	//--------------------
	public void HideLock(){
		controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		LeanTween.moveLocalY(gameObject, 6f, 1f).setOnComplete(() => {
			GetComponent<Collider>().enabled = false;
		});
	}

	//----------------------
	public void CheckCode(){
		// Only the first digit has an else branch. With digits 5, 7 and anything, State stays 3
		// until the second digit becomes 0.
		if(numbers[0].switcher == 5){
			controller.tutorialAnimator.SetInteger("State", 3);
			if(numbers[1].switcher == 0){
				controller.tutorialAnimator.SetInteger("State", 4);
				if(numbers[2].switcher == 3){
					controller.tutorialAnimator.SetInteger("State", 0);
					ball.enabled = false;
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
					// The door opens only when the slide-out ends.
					LeanTween.moveLocalY(gameObject, 6f, 1f).setOnComplete(() => {
						OpenThisDoor();
					});

					foreach(Door038Number num in numbers){
						num.GetComponent<Collider>().enabled = false;
					}
				}
			}
		}else{
			controller.tutorialAnimator.SetInteger("State", 2);
		}

	}

	//--------------------
	void OpenThisDoor(){
		controller.OpenDoor();

		// Only raises the saved furthest room, never lowers it.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 39){
			PlayerPrefs.SetInt("LastOpenedRoomID", 39);
		}

		PlayerPrefs.SetInt("Room039State", 1);
		PlayerPrefs.Save();
		enabled = false;
	}

}
