/*
 * A button of the door 36 crystal puzzle. On click it moves the crystal of each listed cell toward
 * neighbour index moveTo, has the cell controller re-read crystal positions and test the solution,
 * and adds its value to the tutorial sequence.
 */
using UnityEngine;

public class Door036Button : MonoBehaviour {

	public Door036Cell[] cells;
	public int moveTo;
	public Door036CellController cellController;
	private GameManager gameManager;
	public RoomController controller;
	public Door036Tutorial tutorial;
	public string value;

	//--------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	//--------------------
	public void ClickButton(){
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

		foreach(Door036Cell cell in cells){
			cell.MoveCrystall(moveTo);
		}

		// Must run after the moves, because Check finds crystals by where they now sit.
		cellController.Check();

		tutorial.PutValue(value);
	}

}
