/*
 * Opens a box when the inventory item named BoxKey is used on it while the door state is 0. It
 * fades in the box top and a part, then makes that part clickable.
 */
using UnityEngine;

public class Door032Box : MonoBehaviour
{
    public GameObject boxTop;
    public GameObject part;
    GameManager gameManager;
    public RoomController controller;
    public Door032Tutorial tutorialController;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenBox()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pItem = gameManager.GetInventoryController().GetActiveItem();
            if (pItem != null && pItem.name.Equals("BoxKey"))
            {
                // The key is consumed at once, and the collider goes off before the fades, so the
                // box cannot be opened twice.
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
                LeanTween.alpha(boxTop, 1, 0.5f);
                GetComponent<Collider>().enabled = false;
                // The part's collider is enabled only after its 0.5 s fade, and the tutorial is
                // refreshed at that moment rather than at the click.
                LeanTween.alpha(part, 1, 0.5f).setOnComplete(() =>
                {
                    part.GetComponent<Collider>().enabled = true;
                    tutorialController.Tutorial();
                });
                this.enabled = false;
            }
        }
    }
}
