/*
 * Reveals a box when it is clicked. It plays a click, fades the alpha to 1 over half a second, and
 * then turns off its collider and this component, so it works only once.
 */
using UnityEngine;

public class Door034ShowBox : MonoBehaviour {

	private GameManager gameManager;

	public RoomController controller;


	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	//---------------------
	public void Show(){
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
		LeanTween.alpha(gameObject, 1f, 0.5f);
		GetComponent<Collider>().enabled = false;
		enabled = false;
	}
}
