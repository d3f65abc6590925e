/*
 * While the door state is 0, clicking the banner with "Sword" active uses up the sword, plays a
 * ripping sound, shows heatGem and fades the banner out. Its collider and component are then
 * turned off so it cannot be cut again.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №27 - баннер
/// </summary>
public class Door027Banner : MonoBehaviour {
	private GameManager gameManager;
	public RoomController controller;
	public GameObject heatGem;
	public Door027Tutorial tutorialController;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Порезать баннер
	/// </summary>
	public void CutBanner(){
		if(gameManager.GetDoorState() == 0){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			// With no item or any other item active, the click does nothing.
			if(item != null && item.name.Equals("Sword")){
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndCottonRip, Vector3.zero);
				heatGem.SetActive(true);
				LeanTween.alpha(gameObject, 0.0f, 0.5f);
				GetComponent<Collider>().enabled = false;
				enabled = false;
			}
		}
	}
}
