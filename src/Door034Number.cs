/*
 * One digit of the door 34 combination. Each ChangeNumber plays a click, moves the digit on by
 * one, sets the tk2dSprite frame named after the new digit, and then asks the shared
 * Door034LockController to test the code. Since CheckCode runs after each click, the lock tests
 * the digit that is on screen.
 */
using UnityEngine;

public class Door034Number : MonoBehaviour {

	private GameManager gameManager;

	public Door034LockController lockController;
	/// <summary>
	/// Current digit, 1 by default. Any value of 9 or more becomes 0 on the next click.
	/// </summary>
	public int switcher = 1;

	//---------------------
	private void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	//---------------------
	public void ChangeNumber(){

		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

		// Advances first and then shows the new value, so the face is the value the lock checks.
		// Wraps 9 back to 0, so ten clicks return to the starting digit: starting at 1, shows
		// 2..9,0,1.
		if(switcher >= 9){
			switcher = 0;
		}else{
			switcher++;
		}

		// Every case does the same thing: it selects the frame whose name is the digit's text, so
		// 7 selects frame "7". The switch only keeps sprite changes to 0..9.
		switch(switcher){
			case 0:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 1:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());				
				break;	
			case 2:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());					
				break;	
			case 3:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());					
				break;	
			case 4:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());					
				break;	
			case 5:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());					
				break;	
			case 6:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());					
				break;	
			case 7:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());					
				break;	
			case 8:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());					
				break;	
			case 9:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());					
				break;					
		}

		// The controller reads the digits after this one has been updated.
		lockController.CheckCode();
	}

}
