using UnityEngine;

/// <summary>
/// Номера для открывалки
/// </summary>
public class Door025Number : MonoBehaviour {
	public Door025LockController lockController;
	private GameManager gameManager;
	public int switcher = 1;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Смена номера
	/// </summary>
	public void ChangeNumber(){
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
		// Shows the sprite named after the current value and then advances, so the sprite is one
		// step behind switcher, and 9 wraps to 0. Values outside 0 to 9 change nothing.
		switch(switcher){
			case 0:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = switcher + 1;
				break;
			case 1:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = switcher + 1;
				break;
			case 2:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = switcher + 1;
				break;
			case 3:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = switcher + 1;
				break;
			case 4:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = switcher + 1;
				break;
			case 5:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = switcher + 1;
				break;
			case 6:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = switcher + 1;
				break;
			case 7:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = switcher + 1;
				break;
			case 8:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = switcher + 1;
				break;
			case 9:
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				switcher = 0;
				break;
		}
		// Code is checked after every turn, so the lock opens as soon as all three digits match.
		lockController.CheckCode();
	}
}
