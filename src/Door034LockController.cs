/*
 * Drives the combination lock for room 34's door. ShowLock raises the lock into view and enables
 * its collider, and HideLock moves it back up and disables the collider. CheckCode reads the three
 * Door034Number switchers. It advances the hint as the leading digits match. When all three match,
 * it retracts the lock, locks the number colliders and opens the door.
 */
using UnityEngine;

public class Door034LockController : MonoBehaviour 
{
	GameManager gameManager;
	public RoomController controller;
	public Door034Number[] numbers;
	
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void ShowLock()
	{
		controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		LeanTween.moveLocalY(this.gameObject, 0f, 1f).setOnComplete(()=>
		{
			this.GetComponent<Collider>().enabled = true;
			controller.tutorialAnimator.SetInteger("State", 2);
		});
	}
	
	public void HideLock()
	{
		controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		LeanTween.moveLocalY(this.gameObject, 6f, 1f).setOnComplete(()=>
		{
			this.GetComponent<Collider>().enabled = false;
		});
	}
	
	public void CheckCode()
	{
		// The digits are checked in order, 8, 0, 6; for example, 8,0,5 leaves hint 4, 8,3,6 leaves
		// hint 3, and any other first digit sets hint 2.
		if(numbers[0].switcher == 8)
		{
			controller.tutorialAnimator.SetInteger("State", 3);
			if(numbers[1].switcher == 0)
			{
				controller.tutorialAnimator.SetInteger("State", 4);
				if(numbers[2].switcher == 6)
				{
					controller.tutorialAnimator.SetInteger("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
					LeanTween.moveLocalY(this.gameObject, 6f, 1f).setOnComplete(()=>
					{
						OpenThisDoor();
					});
					// The number colliders are disabled at once, so the code cannot change while
					// the lock slides away.
					foreach(Door034Number number in numbers)
					{
						number.GetComponent<Collider>().enabled = false;
					}
				}
			}
		} else {
			controller.tutorialAnimator.SetInteger("State", 2);
		}
	}
	
	void OpenThisDoor() 
	{
		controller.OpenDoor();
		
		// As with room 34, LastOpenedRoomID is raised to 35 only if it is lower, then saved
		// together with Room035State.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 35)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 35);
		}
		PlayerPrefs.SetInt("Room035State", 1);
		PlayerPrefs.Save();
		
		this.enabled = false;
	}
}
