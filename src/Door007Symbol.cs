/*
 * Each click cycles this symbol's sprite through the names 0 to 9 using nextSymbol, plays a click
 * sound and asks Door007CheckSymbol to recheck the whole code.
 */
using UnityEngine;

public class Door007Symbol : MonoBehaviour 
{	
	public Door007CheckSymbol symbolController;
	private GameManager gameManager;
	public RoomController controller;
	/// <summary>
	/// Starts at 1, so the first click shows sprite "1" and the sequence runs 1, 2, ..., 9, 0, 1.
	/// </summary>
	private int nextSymbol = 1;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ChangaSymbol(){
		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		switch (nextSymbol) {
		case 0:
			// Every case sets the sprite named by nextSymbol and then advances; only case 9 wraps.
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol++;
			break;
		case 1:
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol++;
			break;
		case 2:
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol++;
			break;
		case 3:
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol++;
			break;
		case 4:
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol++;
			break;
		case 5:
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol++;
			break;
		case 6:
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol++;
			break;
		case 7:
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol++;
			break;
		case 8:
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol++;
			break;
		case 9:
			gameObject.GetComponent<tk2dSprite> ().SetSprite (nextSymbol.ToString ());
			nextSymbol = 0;
			break;
		}
		// The check runs after the sprite change, so Door007CheckSymbol compares the symbol that
		// was just shown.
		symbolController.CheckSymbols ();
	}
}
