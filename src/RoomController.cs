using UnityEngine;

/// <summary>
/// On each room's root, tagged "RoomController" and resting at local (0, 1, 0): the room's hint animator
/// and its door, and the handler of the level-switch region behind the door.
/// </summary>
public class RoomController : MonoBehaviour
{
	public Animator tutorialAnimator;
	public DoorBaseControl door;

	public void OpenDoor()
	{
		door.OpenDoor();
	}

	// A tap on the level-switch region: once the door has faded, the room it unlocked is played.
	public void SwitchLevel()
	{
		if (door.gameObject.activeSelf)
			return;
		GameManager gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		gameManager.ContinueGame("Doors/Door" + (gameManager.GetActiveRoomId() + 1).ToString("D3"));
	}
}
