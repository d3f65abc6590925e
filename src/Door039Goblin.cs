/*
 * A goblin defeated by swiping across it. While pressed, Update converts the pointer to world
 * space. Inside the band y -1..1.6, coming within 0.3 of x = 0 deals 2 damage to Door039HP, and
 * the pointer must then move more than 0.7 away before the next hit counts. Death knocks the
 * goblin over, fades its parts, opens the door and saves room 40 progress.
 */
using UnityEngine;

public class Door039Goblin : MonoBehaviour {

	public Door039HP healthController;
	private Vector3 mousePosition;
	/// <summary>
	/// Set after a hit and cleared only once the pointer moves away, so holding still at the centre
	/// hits only once.
	/// </summary>
	private bool isUsed;
	private bool isPressed;
	public GameObject[] goblinParts;
	private GameManager gameManager;
	public RoomController controller;

	//--------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	//-------------------
	public void OnDown(){
		isPressed = true;
		GetComponent<Animator>().SetTrigger("Hit");
	}

	public void OnRelease(){
		isPressed = false;

		// After death no Breath trigger is sent.
		if(!healthController.isDeath){
			GetComponent<Animator>().SetTrigger("Breath");
		}

	}

	//------------------
	void Update () {
		if(isPressed){
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

			if(mousePosition.y < 1.6f && mousePosition.y > -1f){
				// Distance to (0, y) is simply |x|. x = 0.2 hits, while x = 0.5 neither hits nor
				// re-arms.
				if(Vector2.Distance(mousePosition, new Vector2(0f, mousePosition.y)) < 0.3f && !isUsed){
					isUsed = true;
					healthController.Hit(2f);
					AudioSource.PlayClipAtPoint(gameManager.sndHit, Vector3.zero);
				}else if(Vector2.Distance(mousePosition, new Vector2(0f, mousePosition.y)) > 0.7f && isUsed){
					isUsed = false;
				}


			}
		}
	}

	//-------------------
	public void Death(){
		controller.tutorialAnimator.SetInteger("State", 0);
		// Turning off the Animator leaves the tweens below to move the parts.
		GetComponent<Animator>().enabled = false;
		LeanTween.moveLocalY(goblinParts[0], -2f, 0.5f);
		LeanTween.rotateZ(goblinParts[0], 50f, 0.5f).setOnComplete(() => {

			foreach(GameObject part in goblinParts){
				LeanTween.alpha(part, 0f, 0.5f).setOnComplete(() => {
					// Each lambda deactivates its own part once its fade ends.
					part.SetActive(false);
				});
			}

			// The door opens as soon as the fall ends, while the parts are still fading.
			OpenThisDoor();
		});

	}

	void OpenThisDoor(){
		controller.OpenDoor();

		// Only raises the saved furthest room, never lowers it.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 40){
			PlayerPrefs.SetInt("LastOpenedRoomID", 40);
		}

		PlayerPrefs.SetInt("Room040State", 1);
		PlayerPrefs.Save();
		enabled = false;
	}
}
