using UnityEngine;

/// <summary>
/// On each room's root, tagged "RoomController" and resting at local (0, 1, 0): the room's hint animator
/// and its door.
/// </summary>
public class RoomController : MonoBehaviour
{
	public Animator tutorialAnimator;
	public DoorBaseControl door;

	public void OpenDoor()
	{
		door.OpenDoor();
	}
}
