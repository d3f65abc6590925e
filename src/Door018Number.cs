/*
 * One digit of a combination lock: each click plays a sound, steps the digit and has the lock
 * controller check the whole code, which also updates the tutorial arrow.
 */
using UnityEngine;

public class Door018Number : MonoBehaviour {

	private GameManager gameManager;
	public Door018LockController lockController;
	/// <summary>
	/// CheckCode compares these values; with the default of 1, a left lock reading 6, 2, 3 takes
	/// five, one and two clicks on its digits.
	/// </summary>
	public int switcher = 1;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// switcher is advanced (9 wraps to 0) and then shown, so the sprite is the value CheckCode
	/// compares.
	/// </summary>
	public void ChangeNumber() {
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
		// A value outside 0 to 9 matches no case, so it stays as it is, yet CheckCode still runs
		// below.
		switch (switcher) {
			case 0:
			switcher++;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;

			case 1:
			switcher++;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;

			case 2:
			switcher++;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;

			case 3:
			switcher++;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;

			case 4:
			switcher++;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;

			case 5:
			switcher++;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;

			case 6:
			switcher++;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;

			case 7:
			switcher++;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;

			case 8:
			switcher++;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;

			case 9:
			switcher = 0;
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			break;
		}
		lockController.CheckCode();
	}
}
