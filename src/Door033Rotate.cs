/*
 * Waits in room 33 for the device to be held tilted along y, then lowers this object. The timers
 * work like the lantern's: time counts while y tilt is at least 0.7, and dips shorter than 0.5 s
 * are forgiven. After 2.5 s the component disables itself and tweens to local y 0 over one second.
 * It then shows hint 1 and fires the Animator's Wiggle trigger.
 */
using UnityEngine;

public class Door033Rotate : MonoBehaviour 
{
	GameManager gameManager;
	Vector3 currentAcceleration = Vector3.zero;
	float elapsedTime = 0.0f;
	float elapsedResetTime = 0.0f;
	public RoomController roomController;
	float timeToShake = 2.5f;
	
	void Start () 
	{
		currentAcceleration = Input.acceleration;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		roomController = this.GetComponentInParent<RoomController>();
	}
	
	void Update () 
	{
		if(gameManager.GetActiveRoomId() == 33)
		{
			float deltaangle = Vector3.Angle(currentAcceleration, Input.acceleration );
			
			if (currentAcceleration.Equals(Input.acceleration))
				deltaangle = 0.0f;
		
			// For example, holding 2.0 s, dipping 0.4 s, then holding 0.6 s more totals 2.6 s,
			// which triggers; a 0.6 s dip would reset both timers.
			if(Input.acceleration.y >= 0.7f)
			{
				elapsedResetTime = 0.0f;
				elapsedTime += Time.deltaTime;
				if(elapsedTime > timeToShake)
				{
					// Disabling here stops Update, which is the only guard against starting the
					// tween again.
					this.enabled = false;
					roomController.tutorialAnimator.SetInteger("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
					LeanTween.moveLocalY(this.gameObject, 0f, 1f).setOnComplete(()=>
					{
						roomController.tutorialAnimator.SetInteger("State", 1);
						this.GetComponent<Animator>().SetTrigger("Wiggle");
					});
				}
			} else {
				elapsedResetTime += Time.deltaTime;
				if(elapsedResetTime > 0.5f)
				{
					elapsedTime = 0.0f;
					elapsedResetTime = 0.0f;
				}
			}
		}
	}			
}
