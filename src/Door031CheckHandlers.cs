/*
 * Called by each slide handler after it finishes moving. It refreshes the tutorial, and when all
 * four handlers show sprite id 3 it freezes them and opens the door, saving room 32 progress.
 */
using UnityEngine;

public class Door031CheckHandlers : MonoBehaviour
{
    public tk2dSprite[] handlers;

    GameManager gameManager;
    public RoomController controller;
    public Door031Tutorial tutorialController;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void CheckHandlers()
    {
        tutorialController.Tutorial();

        // Only indices 0 to 3 are checked, so handlers needs at least four entries. Colliders are
        // turned off so no handler can be dragged after the door opens.
        if (handlers[0].spriteId == 3 && handlers[1].spriteId == 3 && handlers[2].spriteId == 3 && handlers[3].spriteId == 3)
        {
            foreach (tk2dSprite handler in handlers)
            {
                handler.GetComponent<Collider>().enabled = false;
            }

            OpenThisDoor();
        }
    }

    void OpenThisDoor()
    {
        controller.OpenDoor();
        // LastOpenedRoomID is raised to 32 only if it is lower; Room032State is set and saved at
        // once.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 32)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 32);
        }
        PlayerPrefs.SetInt("Room032State", 1);
        PlayerPrefs.Save();
        this.enabled = false;
    }
}
