/*
 * Turns a sustained device tilt into a one-time slide of this object while room 21 is active.
 * Update counts how long the accelerometer x reading stays at or above 0.4; after more than 1.5
 * seconds it disables itself, tweens the object to local x 2, marks isUsed and asks the tutorial
 * controller to refresh.
 */
using UnityEngine;

public class Door021TillPijlet : MonoBehaviour
{
	GameManager gameManager;
	private Vector3 currentAcceleration = Vector3.zero;
	private float elapsedTime = 0f;
	/// <summary>
	/// Seconds of continuous tilt needed before the slide starts.
	/// </summary>
	private float timeToShake = 1.5f;
	private float elapsedResetTime = 0f;
	public RoomController roomController;
	private bool isBusy = false;
	public Door021Tutorial tutorialController;
	public bool isUsed = false;

	void Start ()
	{
		currentAcceleration = Input.acceleration;
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
		roomController = GetComponentInParent <RoomController>();
	}
	
	void Update ()
	{
		if(gameManager.GetActiveRoomId() == 21 && !isBusy)
		{
			float difAngle = Vector3.Angle(currentAcceleration, Input.acceleration);
			
			if(currentAcceleration.Equals(Input.acceleration)) {
				difAngle = 0;
			}

			if(Input.acceleration.x >= 0.4f)
			{
				elapsedResetTime = 0;
				elapsedTime += Time.deltaTime;

				if(elapsedTime > timeToShake)
				{
					isBusy = true;
					// Setting isBusy and disabling the component keep Update from starting the
					// tween again on later frames.
					enabled = false;
					LeanTween.moveLocalX(gameObject, 2, 0.5f).setOnComplete(() => {
						isUsed = true;
						tutorialController.Tutorial();
					});
				}
			}
			else
			{
				// Short dips below the threshold do not lose progress. For example, 1.0 s of tilt,
				// a 0.3 s dip, then tilt again keeps elapsedTime at 1.0 and continues from there.
				// Only a dip longer than 0.5 s clears both timers.
				elapsedResetTime += Time.deltaTime;

				if(elapsedResetTime > 0.5f)
				{
					elapsedTime = 0;
					elapsedResetTime = 0;
				}
			}
		}
	}
}
