/*
 * A clicked item slides to moveTo over 0.5 s, is marked used and asks the shield to check. The
 * object's name picks extra effects: "HeatGem" crossfades into heat, and "KeyGem" rotates and then
 * opens the chest.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №27 - сброс в сундук
/// </summary>
public class Door027Item : MonoBehaviour {
	public Vector3 moveTo;
	private GameManager gameManager;
	public RoomController controller;
	public Door027Chest chest;
	public GameObject heat;
	public bool isUsed;
	public Door027Shield shield;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Сброс предмета
	/// </summary>
	public void MoveItem(){
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		// The collider goes off at once, so the item can be moved only once.
		GetComponent<Collider>().enabled = false;
		LeanTween.moveLocal(gameObject,moveTo,0.5f).setOnComplete(() => {
			if(name.Equals("HeatGem")){
				LeanTween.alpha(gameObject, 0.0f, 0.3f);
				LeanTween.alpha(heat, 1.0f, 0.5f);
			}
		});
		if(name.Equals("KeyGem")){
			LeanTween.rotateZ(gameObject,0.0f,0.5f).setOnComplete(() => {
				chest.OpenChest();
			});
		}
		// isUsed is set before the tweens end. The shield's 0.5 s delayed check therefore already
		// counts this item.
		isUsed = true;
		shield.CheckItems();
		enabled = false;
	}
}
