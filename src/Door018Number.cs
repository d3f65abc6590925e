using UnityEngine;

/// <summary>
/// One digit wheel. Starts at 1 and steps 0 to 9, wrapping around.
/// </summary>
public class Door018Number : MonoBehaviour {

	private GameManager gameManager;
	public Door018LockController lockController;
	public int switcher = 1;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// The sprite shown is the current value, and only then is switcher advanced. switcher is
	/// therefore one ahead of the sprite (9 wraps to 0), and CheckCode compares the advanced value.
	/// </summary>
	public void ChangeNumber() {
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
		switch (switcher) {
			case 0:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher++;
			break;

			case 1:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher++;
			break;

			case 2:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher++;
			break;

			case 3:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher++;
			break;

			case 4:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher++;
			break;

			case 5:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher++;
			break;

			case 6:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher++;
			break;

			case 7:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher++;
			break;

			case 8:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher++;
			break;

			case 9:
			gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
			switcher = 0;
			break;
		}
		lockController.CheckCode();
	}
}
