/*
 * Checks the three symbol sprites after each change and, when all match, locks the seals and opens
 * the door one second later, recording progress in PlayerPrefs. The tutorial animator tracks how
 * far the match has got.
 */
using UnityEngine;

public class Door029SymbolController : MonoBehaviour
{
    public tk2dSprite[] symbolsSprite;
    public Door029Symbol[] seals;
    GameManager gameManager;
    public RoomController controller;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void CheckCode()
    {
        // Slots are matched in order by sprite id (11, 10, 15), and each correct slot advances the
        // tutorial value to 2, 3, then 0. A wrong first slot sets 1, while a wrong second or third
        // slot leaves the value from the previous match.
        if (symbolsSprite[0].spriteId == 11)
        {
            controller.tutorialAnimator.SetInteger("State", 2);
            if (symbolsSprite[1].spriteId == 10)
            {
                controller.tutorialAnimator.SetInteger("State", 3);
                if (symbolsSprite[2].spriteId == 15)
                {
                    controller.tutorialAnimator.SetInteger("State", 0);
                    // Disabling the seal colliders stops further ChangeSymbol clicks before the
                    // delayed open.
                    foreach (Door029Symbol seal in seals)
                    {
                        seal.ChangeSealSprite();
                        seal.GetComponent<Collider>().enabled = false;
                    }

                    Invoke("OpenThisDoor", 1f);
                }
            }
        }
        else
        {
            controller.tutorialAnimator.SetInteger("State", 1);
        }
    }
    void OpenThisDoor()
    {
        foreach (Door029Symbol seal in seals)
        {
            seal.HideSymbols();
        }

        controller.OpenDoor();

        // LastOpenedRoomID only rises: a stored 35 stays 35, while a missing key reads as 1 and
        // becomes 30. Room030State is set to 1 either way.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 30)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 30);
        }
        PlayerPrefs.SetInt("Room030State", 1);
        PlayerPrefs.Save();

        this.enabled = false;
    }
}
