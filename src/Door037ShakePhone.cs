/*
 * Shaking the device drops a hanging crystal in room 37. While that room is active, Update
 * measures the accelerometer's magnitude, and at 2 or more DropCrystal runs. The chains swing
 * apart, the crystal falls and fades, its pieces fade in with colliders on, and the key's collider
 * turns on with tutorial State 2.
 */
using UnityEngine;

public class Door037ShakePhone : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	private bool isUse;

	public GameObject[] cryParts;
	public GameObject leftChain;
	public GameObject rightChain;
	public GameObject key;

	//---------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void DropCrystal(){

		// isUse is set before any tween starts, so later shakes during or after the drop do
		// nothing.
		if(!isUse){
			isUse = true;
			controller.tutorialAnimator.SetInteger("State", 0);
			LeanTween.rotateZ(leftChain, -35f, 0.2f).setEase(LeanTweenType.easeInExpo);
			LeanTween.rotateZ(rightChain, 35f, 0.2f).setEase(LeanTweenType.easeInExpo);
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);


			LeanTween.moveLocalY(gameObject, -2.5f, 0.5f).setEase(LeanTweenType.easeInExpo).setOnComplete(() => {

				AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
				AudioSource.PlayClipAtPoint(gameManager.sndGlass, Vector3.zero);

				LeanTween.alpha(gameObject, 0f, 0.3f).setOnComplete(() => {
					key.GetComponent<Collider>().enabled = true;
					controller.tutorialAnimator.SetInteger("State", 2);
				});

				foreach(GameObject part in cryParts){
					LeanTween.alpha(part, 1f, 0.3f);
					part.GetComponent<Collider>().enabled = true;
				}

				// Stops Update, so no more acceleration checks are made after the drop.
				enabled = false;
			});
		}


	}

	void Update () {
		if(gameManager.GetActiveRoomId() == 37){
			const double maxAcceleration = 2;
			Vector3 dir = Input.acceleration;
			float x = dir.x;
			float y = dir.y;
			float z = dir.z;
			// Magnitude of the acceleration vector. (1.2, 1.2, 1) gives about 1.97, just below the
			// threshold of 2.
			float acceleration = Mathf.Sqrt(x * x + y * y + z * z);

			if(acceleration >= maxAcceleration){
				DropCrystal();
			}
		}
	}
}
