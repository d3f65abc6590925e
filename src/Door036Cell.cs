/*
 * A slot that may hold a crystal. Start remembers the starting crystal and its position so
 * ResetCurrentCry can restore both. MoveCrystall moves only the crystal's transform;
 * currentCrystall is reassigned later by Door036CellController.Check from positions.
 */
using UnityEngine;

public class Door036Cell : MonoBehaviour {

	public Door036Cell[] nextCell;
	public Door036Crystall currentCrystall;
	public Door036Crystall correctCrystall;
	private Door036Crystall startCrystall;
	private Vector2 startPosition;


	//--------------------
	void Start () {
		startCrystall = currentCrystall;

		// An empty starting cell leaves startPosition unused.
		if(startCrystall != null){
			startPosition = currentCrystall.transform.localPosition;
		}
	}

	//--------------------
	public void ResetCurrentCry(){
		currentCrystall = startCrystall;
		if(currentCrystall != null){
			currentCrystall.transform.localPosition = startPosition;
		}
	}

	//--------------------
	public void MoveCrystall(int i){

		if(currentCrystall != null){
			// With a single neighbour the index is ignored and nextCell[0] is used. With several
			// neighbours, i chooses the target and must be below nextCell.Length.
			if(nextCell.Length > 1){
				currentCrystall.transform.localPosition = nextCell[i].transform.localPosition;
			}else{
				currentCrystall.transform.localPosition = nextCell[0].transform.localPosition;
			}
		}

	}

}
