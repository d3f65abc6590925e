/*
 * Opens the door when the inventory item named Key is used on it while the door state is 0,
 * consuming the key and saving room 31 progress to PlayerPrefs.
 */
using UnityEngine;

public class Door030Door : MonoBehaviour
{
    GameManager gameManager;
    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Acts only when GetDoorState returns 0 and the active item is named exactly Key. The collider
    /// goes off before opening, so the lock cannot be clicked again.
    /// </summary>
    public void OpenLock()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pItem = gameManager.GetInventoryController().GetActiveItem();
            if (pItem != null && pItem.name.Equals("Key"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                GetComponent<Collider>().enabled = false;
                OpenThisDoor();
                this.enabled = false;
            }
        }
    }

    void OpenThisDoor()
    {
        controller.OpenDoor();
        // Raises LastOpenedRoomID to 31 only if it is lower (it reads as 1 when unset), so later
        // progress is kept. Room031State is set to 1 and saved at once.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 31)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 31);
        }
        PlayerPrefs.SetInt("Room031State", 1);
        PlayerPrefs.Save();
        this.enabled = false;
    }
}
