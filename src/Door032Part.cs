/*
 * One of the parts that slides to its moveTo slot when the inventory item named MagicCrystal is
 * used on it, then reports to Door032PartsController.
 */
using UnityEngine;

public class Door032Part : MonoBehaviour
{
    public Transform moveTo;
    /// <summary>
    /// Set only when the slide finishes; the parts controller reads it to tell whether every part
    /// is in place.
    /// </summary>
    public bool inSitu;
    GameManager gameManager;
    public RoomController controller;
    public Door032PartsController partsController;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void MovePart()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pItem = gameManager.GetInventoryController().GetActiveItem();
            if (pItem != null && pItem.name.Equals("MagicCrystal"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                // The crystal is deselected rather than extracted, so it stays in the inventory
                // for the other parts.
                pItem.Deselect();
                AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
                LeanTween.move(gameObject, moveTo.position, 0.5f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(() =>
                 {
                     AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
                     inSitu = true;
                     partsController.CheckParts();
                 });
                // The collider and component are turned off at once, so each part moves only once,
                // even while its tween is still running.
                GetComponent<Collider>().enabled = false;
                this.enabled = false;
            }
        }
    }
}
