/*
 * A tilt-driven ball for door 35. A click while the door state is 0 and the active item is named
 * "Ball" removes that item from its cell, hides it and puts it back under its wrapper. The ball
 * then fades in and its Rigidbody2D becomes dynamic, and Update pushes it with the accelerometer.
 * MoveToStartPos undoes this: it fades the ball out, freezes it, returns it to its start position
 * and fades ballItem back in.
 */
using UnityEngine;

public class Door035Ball : MonoBehaviour {
	
	public RoomController controller;
	public GameObject ballItem;
	private GameManager gameManager;
	private Vector3 startPosition;

	//---------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// Local start position, restored by MoveToStartPos.
		startPosition = transform.localPosition;
	}


	//---------------------
	public void ClickBall(){
		if(gameManager.GetDoorState() == 0){
			PickedItem pItem = gameManager.GetInventoryController().GetActiveItem();
			if(pItem != null && pItem.name.Equals("Ball")){
				pItem.Deselect();
				pItem.GetComponent<Door035BallItem>().MoveToStartPosition();
				pItem.currentState = 0;
				pItem.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
				pItem.currentCell.ExtractItem();
				LeanTween.alpha(gameObject, 1f, 0.5f).setOnComplete(() => {
					// Physics starts only after the fade-in ends, so the ball stays still while it
					// appears.
					GetComponent<Rigidbody2D>().isKinematic = false;
				});
			}
		}
	}

	//--------------------
	void Update () {

		// Each frame the x and y acceleration is scaled by 1.9 and z is ignored. A tilt reading x
		// = 0.5 pushes with 0.95.
		Vector3 dir = new Vector3(Input.acceleration.x * 1.9f, Input.acceleration.y * 1.9f, 0f);
		GetComponent<Rigidbody2D>().AddForce(dir);
	}

	//--------------------
	public void MoveToStartPos(){
		AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
		// Freezing and repositioning wait for the fade-out to end, so the ball keeps moving while
		// it fades.
		LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(() => {
			GetComponent<Rigidbody2D>().isKinematic = true;
			transform.localPosition = startPosition;
		});

		LeanTween.alpha(ballItem, 1f, 0.5f).setOnComplete(() => {
			// The inventory ball can be clicked again only once it is fully visible.
			ballItem.GetComponent<Collider>().enabled = true;
		});
	}
}
