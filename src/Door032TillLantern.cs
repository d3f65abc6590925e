/*
 * Waits in room 32 for the device to be tilted along x and held there, then slides the lantern
 * aside and unlocks the next piece. The check runs every frame from Update, using the
 * accelerometer and two timers. Triggering sets isBusy and disables the component so it fires only
 * once. When the tween ends, it enables the part collider and refreshes the tutorial hint.
 */
using UnityEngine;

public class Door032TillLantern : MonoBehaviour 
{
	GameManager gameManager;
	Vector3 currentAcceleration = Vector3.zero;
	float elapsedTime = 0.0f;
	float elapsedResetTime = 0.0f;
	public RoomController roomController;
	bool isBusy = false;
	public Collider part;
	public Door032Tutorial tutorialController;
	float timeToShake = 1.5f;

	void Start () {
		currentAcceleration = Input.acceleration;
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		roomController = this.GetComponentInParent<RoomController>();
	}
	
	void Update () 
	{
		if((gameManager.GetActiveRoomId() == 32) && !isBusy)
		{
			float deltaangle = Vector3.Angle(currentAcceleration, Input.acceleration );
			
			if (currentAcceleration.Equals(Input.acceleration))
				deltaangle = 0.0f;
		
			// Time accumulates only while x tilt is at least 0.4, and dips shorter than 0.5 s are
			// forgiven; for example, holding 1.2 s, dipping 0.3 s, then holding 0.4 s reaches 1.6
			// s and triggers.
			if(Input.acceleration.x >= 0.4f)
			{
				elapsedResetTime = 0.0f;
				elapsedTime += Time.deltaTime;
				if(elapsedTime > timeToShake)
				{
					// Both the flag and disabling stop Update from starting the slide a second
					// time.
					isBusy = true;
					this.enabled = false;
					roomController.tutorialAnimator.SetInteger("State", 0);
						
					this.GetComponent<Collider>().enabled = false;
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
					LeanTween.moveLocalX(this.gameObject, 2.3f, 0.5f).setOnComplete(()=>
					{
						part.enabled = true;
						tutorialController.Tutorial();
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
