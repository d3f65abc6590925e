using UnityEngine;

/// <summary>
/// The game's manager, on the object tagged "GameManager": plays rooms from Resources, knows the room in
/// play and whether a door is opening, and holds the inventory and the sounds the rooms play.
/// </summary>
public class GameManager : MonoBehaviour
{
	// Read through the instance by the menus; room 40 is the last.
	public int MAX_ROOM = 40;

	public MenuController menuController;
	public Animator inventoryAnimator;
	public InventoryController inventoryController;

	public AudioClip sndPushToInventory, sndClick, sndClick2, sndTouch, sndTouch2, sndBlow, sndTick, sndMagic, sndBeep,
		sndRustle, sndDz, sndGlass, sndSteam, sndWater, sndWater2, sndCottonRip, sndMachineOpen, sndShowStake, sndBridge,
		sndCleaning, sndCoins, sndCrow, sndHit, sndMoanMonster, sndMonsterDestroy, sndOwl, sndRoar, sndRoarMonster;
	public AudioClip fireIgnite;

	private GameObject activeRoom;
	private int activeRoomId;
	// 0 while no door is opening or closing
	private int doorState;

	public InventoryController GetInventoryController()
	{
		return inventoryController;
	}

	public int GetActiveRoomId()
	{
		return activeRoomId;
	}

	public int GetDoorState()
	{
		return doorState;
	}

	// Continues from the last opened room.
	public void ContinueGame()
	{
		ContinueGame("Doors/Door" + PlayerPrefs.GetInt("LastOpenedRoomID", 1).ToString("D3"));
	}

	// Plays the room prefab at that Resources path in place of the room in play.
	public void ContinueGame(string path)
	{
		GameObject room = Resources.Load(path) as GameObject;
		if (room == null)
		{
			Debug.Log("No room at " + path);
			return;
		}
		if (activeRoom != null)
			Destroy(activeRoom);
		// The carried items belong to the room left behind.
		inventoryController.CleanUp();
		activeRoom = Instantiate(room) as GameObject;
		activeRoomId = int.Parse(path.Substring(path.LastIndexOf("Door") + 4));
	}

	// Sets the state of the room after the one in play, as the levels menu reads it.
	public void SetNextLevelState(int state)
	{
		PlayerPrefs.SetInt("Room" + (activeRoomId + 1).ToString("D3") + "State", state);
		PlayerPrefs.Save();
	}

	// The door fades for a second; the state goes back to 0 after it.
	public void CallOnDoorOpened()
	{
		doorState = 1;
		Invoke("DoorFaded", 1f);
	}

	public void CallOnDoorClosed()
	{
		doorState = 2;
		Invoke("DoorFaded", 1f);
	}

	private void DoorFaded()
	{
		doorState = 0;
	}
}
