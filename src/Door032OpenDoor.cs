/*
 * Opens the room's door when the inventory item named Key is used on it while the door state is 0,
 * consuming the key and saving room 33 progress to PlayerPrefs.
 */
using UnityEngine;

public class Door032OpenDoor : MonoBehaviour
{
    GameManager gameManager;
    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Unlike the other doors, this one leaves its collider on; OpenThisDoor only disables the
    /// component.
    /// </summary>
    public void ClickDoor()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pItem = gameManager.GetInventoryController().GetActiveItem();
            if (pItem != null && pItem.name.Equals("Key"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 0);
                OpenThisDoor();
            }
        }
    }

    void OpenThisDoor()
    {
        controller.OpenDoor();
        // LastOpenedRoomID is raised to 33 only if it is lower, reading as 1 when unset;
        // Room033State is set and saved at once.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 33)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 33);
        }
        PlayerPrefs.SetInt("Room033State", 1);
        PlayerPrefs.Save();
        this.enabled = false;
    }
}
