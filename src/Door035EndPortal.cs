/*
 * Goal trigger of the door 35 maze. Any 2D collider that enters stops the smoke, plays a sound and
 * fades out; when the fade ends, that object is deactivated, the door opens and progress is saved.
 */
using UnityEngine;

public class Door035EndPortal : MonoBehaviour {
	
	private GameManager gameManager;

	public RoomController controller;
	public GameObject pipes;
	public ParticleSystem smoke;

	//---------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnTriggerEnter2D(Collider2D other){
		smoke.Stop();
		AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
		LeanTween.alpha(other.gameObject, 0f, 0.5f).setOnComplete(() => {
			other.gameObject.SetActive(false);
			OpenThisDoor();
		});
	}

	void OpenThisDoor(){
		controller.OpenDoor();

		// Raises the saved furthest room to 36 only if it is lower, so a higher saved room is
		// kept. Room036State is set to 1 either way.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 36){
			PlayerPrefs.SetInt("LastOpenedRoomID", 36);
		}

		PlayerPrefs.SetInt("Room036State", 1);
		PlayerPrefs.Save();
		enabled = false;
	}

}
