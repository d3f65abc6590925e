/*
 * Opens room 33's door when it is clicked with the item named "Key" active and the door state is
 * 0. Opening consumes the key, unlocks room 34 in PlayerPrefs, saves, and disables this component.
 */
using UnityEngine;

public class Door033OpenDoor : MonoBehaviour 
{
	GameManager gameManager;
	public RoomController controller;

	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void ClickDoor()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null)
			{
				if(item.name.Equals("Key"))
				{
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					controller.tutorialAnimator.SetInteger("State", 0);
					OpenThisDoor();
				}
			}
		}
	}
	
	void OpenThisDoor() 
	{
		controller.OpenDoor();
		
		// LastOpenedRoomID only ever rises; a missing value reads as 1 and becomes 34, while a
		// stored 36 stays 36.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 34)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 34);
		}
		PlayerPrefs.SetInt("Room034State", 1);
		PlayerPrefs.Save();
		
		this.enabled = false;
	}
}
