/*
 * While the door state is 0, clicking with "Key" active clears the hint, uses up the key and fades
 * the lock out. After the fade, OpenThisDoor opens the door and records progress for room 28.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №27 замок
/// </summary>
public class Door027Lock : MonoBehaviour {
	private GameManager gameManager;
	public RoomController controller;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Открытие
	/// </summary>
	public void OpenLock(){
		if(gameManager.GetDoorState() == 0){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.name.Equals("Key")){
				controller.tutorialAnimator.SetInteger("State",0);
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				LeanTween.alpha(gameObject, 0.0f, 0.5f).setOnComplete(() => {
					OpenThisDoor();
				});
				// The collider and component are turned off right away, so a second click during
				// the 0.5 s fade cannot use up another key.
				GetComponent<Collider>().enabled = false;
				enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Открытие начала
	/// </summary>
	private void OpenThisDoor(){
		controller.OpenDoor();
		// The saved room ID is only raised, never lowered.
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<28){
			PlayerPrefs.SetInt("LastOpenedRoomID",28);
		}
		PlayerPrefs.SetInt("Room028State",1);
		PlayerPrefs.Save();
		enabled = false;
	}
}
