/*
 * While the door state is 0, clicking with "Key" active uses up the key and opens the door at once
 * with no animation. It records progress for room 29.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №28 - дверь
/// </summary>
public class Door028Door : MonoBehaviour {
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
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				GetComponent<Collider>().enabled = false;
				OpenThisDoor();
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
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<29){
			PlayerPrefs.SetInt("LastOpenedRoomID",29);
		}
		PlayerPrefs.SetInt("Room029State",1);
		PlayerPrefs.Save();
		enabled = false;
	}
}
