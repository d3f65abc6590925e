/*
 * Puts the ball inventory item back in place. Start records its local position, and
 * MoveToStartPosition, called from Door035Ball.ClickBall, reparents it under ballWrapper, resets
 * its scale to 1 and restores that position.
 */
using UnityEngine;

public class Door035BallItem : MonoBehaviour {

	public RoomController controller;
	public GameObject ballWrapper;
	private GameManager gameManager;
	private TipsWindowTabController helpController;

	private Vector3 startBallPosition;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startBallPosition = transform.localPosition;
	}

	//-------------------
	public void MoveToStartPosition(){
		// The position is local to the wrapper, so reparenting must happen before it is set.
		transform.parent = ballWrapper.transform;
		transform.localScale = new Vector3(1f, 1f, 1f);
		transform.localPosition = startBallPosition;
	}
}
