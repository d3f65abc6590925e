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
		// Advances and then shows the sprite named after the new value, so the sprite is switcher,
		// and 9 wraps to 0. Values outside 0 to 9 change nothing.
		switch(switcher){
			case 0:
				switcher = switcher + 1;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 1:
				switcher = switcher + 1;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 2:
				switcher = switcher + 1;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 3:
				switcher = switcher + 1;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 4:
				switcher = switcher + 1;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 5:
				switcher = switcher + 1;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 6:
				switcher = switcher + 1;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 7:
				switcher = switcher + 1;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 8:
				switcher = switcher + 1;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
			case 9:
				switcher = 0;
				gameObject.GetComponent<tk2dSprite>().SetSprite(switcher.ToString());
				break;
		}
		// Code is checked after every turn, so the lock opens as soon as all three digits match.
		lockController.CheckCode();
	}
}
