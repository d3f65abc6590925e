/*
 * Each leg handler plays a blow sound and one dust effect, and briefly moves the tagged room
 * controller to local y 0.98 before snapping it to (0, 1, 0). DefaultState resets GolemState to 0
 * and re-enables the collider.
 */
using UnityEngine;

public class GolemController : MonoBehaviour 
{
	public ParticleSystem[] legDust;
	private GameObject roomController;
	private GameManager gameManager;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		roomController = GameObject.FindGameObjectWithTag ("RoomController");		
	}

	public void IsPlayLegLeftDust(){
		AudioSource.PlayClipAtPoint (gameManager.sndBlow, Vector3.zero);
		legDust[0].Play ();
		// The shake assumes the room rests at (0, 1, 0); the completion callback sets it there
		// directly rather than tweening it back.
		LeanTween.moveLocalY (roomController, 0.98f, 0.1f).setOnComplete (() => {
			roomController.transform.localPosition = new Vector3(0, 1, 0);
		});
	}

	public void IsPlayLegRightDust(){
		AudioSource.PlayClipAtPoint (gameManager.sndBlow, Vector3.zero);
		legDust[1].Play ();
		LeanTween.moveLocalY (roomController, 0.98f, 0.1f).setOnComplete (() => {
			roomController.transform.localPosition = new Vector3(0, 1, 0);
		});
	}

	public void DefaultState(){
		gameObject.GetComponent<Animator> ().SetInteger ("GolemState", 0);
		GetComponent<Collider> ().enabled = true;
	}
}
