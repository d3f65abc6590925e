/*
 * Each ChangeNumber plays a click, steps the digit, sets the sprite frame named after it, and asks
 * Door038LockController.CheckCode to test all wheels. Starting from 1, four clicks show 5.
 */
using UnityEngine;

/// <summary>
/// One digit wheel of the door 38 lock; advances and then shows the new value.
/// </summary>
public class Door038Number : MonoBehaviour {

	private GameManager gameManager;
	public Door038LockController lockController;
	/// <summary>
	/// Read directly by Door038LockController.CheckCode.
	/// </summary>
	public int switcher = 1;
	
	//---------------------
	private void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	//---------------------
	public void ChangeNumber(){

		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);

		// 9 or more wraps to 0, so ten clicks return a wheel to where it began.
		if(switcher >= 9){
			switcher = 0;
		}else{
			switcher++;
		}

		// Every case does the same thing; the switch only keeps sprite changes to digits 0..9.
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

		// Must follow the update above, because the controller reads switcher from every wheel.
		lockController.CheckCode();
	}
}
