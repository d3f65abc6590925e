/*
 * Animates a spider guarding a web and a key. Start begins two independent tween loops,
 * ShakeExtremity for claw and leg and RotateHead for the head, and each restarts itself through
 * Invoke. Using the inventory item named Torch on the spider fades it out, removes the web and
 * enables the key's collider. Click fades the web in and out, and isUsed blocks overlapping runs.
 */
using UnityEngine;

public class Door030Spider : MonoBehaviour
{
    public GameObject head;
    public GameObject claw;
    public GameObject leg;
    public GameObject web;
    public GameObject key;
    GameManager gameManager;
    public RoomController controller;
    public PickedItem torch;
    /// <summary>
    /// True from the start of a Click until the web has faded back out.
    /// </summary>
    public bool isUsed;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        ShakeExtremity();
        RotateHead();
    }

    public void ClickSpider()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pItem = gameManager.GetInventoryController().GetActiveItem();
            if (pItem != null && pItem.name.Equals("Torch"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndSteam, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                // The body and three parts fade together over 0.5 s. Only the leg's tween carries
                // the completion callback, which relies on all four finishing at the same time.
                LeanTween.alpha(gameObject, 0, 0.5f);
                LeanTween.alpha(head, 0, 0.5f);
                LeanTween.alpha(claw, 0, 0.5f);
                // The key becomes clickable and the tutorial is set to 4 only after the fade.
                LeanTween.alpha(leg, 0, 0.5f).setOnComplete(() =>
                {
                    gameObject.SetActive(false);
                    web.SetActive(false);
                    key.GetComponent<Collider>().enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 4);
                });
                this.enabled = false;
            }
        }
    }

    public void ShakeExtremity()
    {
        // rotateZ targets absolute angles. The claw goes to 0 then to -20 over 4 s and does not
        // loop by itself. The leg's chain (to -30, back to 0, then a 1 s pause) restarts both, so
        // one cycle lasts about 5 s.
        LeanTween.rotateZ(claw, 0, 2).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() =>
        {
            LeanTween.rotateZ(claw, -20, 2).setEase(LeanTweenType.easeInOutQuad);
        });

        LeanTween.rotateZ(leg, -30, 2).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() =>
        {
            LeanTween.rotateZ(leg, 0, 2).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() =>
            {
                Invoke("ReplayShake", 1);
            });
        });
    }

    void ReplayShake()
    {
        ShakeExtremity();
    }

    /// <summary>
    /// Each head cycle swings to -50 and then to 50 degrees, 0.5 s each, and waits 5 s before
    /// repeating. The web's collider is off during the swing and back on after it. torch is read
    /// without a null check, so it must be assigned.
    /// </summary>
    public void RotateHead()
    {
        // While the torch is still in state 0, the tutorial shows 1 during the swing and 0 after
        // it.
        if (torch.currentState == 0)
        {
            controller.tutorialAnimator.SetInteger("State", 1);
        }
        web.GetComponent<Collider>().enabled = false;
        LeanTween.rotateZ(head, -50, 0.5f).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() =>
        {
            LeanTween.rotateZ(head, 50, 0.5f).setEase(LeanTweenType.easeInOutQuad).setOnComplete(()=>
            {
                web.GetComponent<Collider>().enabled = true;
                if (torch.currentState == 0)
                {
                    controller.tutorialAnimator.SetInteger("State", 0);
                }
                Invoke("ReplayRotate", 5);
            });
        });
    }

    void ReplayRotate()
    {
        RotateHead();
    }

    public void Click()
    {
        // Clicks are ignored until HideWeb's fade-out completes: 0.5 s fade in, 2 s hold, 0.5 s
        // fade out.
        if (!isUsed)
        {
            isUsed = true;
            AudioSource.PlayClipAtPoint(gameManager.sndRustle, Vector3.zero);
            LeanTween.alpha(web, 1, 0.5f).setOnComplete(() =>
            {
                Invoke("HideWeb", 2f);
            });
        }
    }

    void HideWeb()
    {
        LeanTween.alpha(web, 0, 0.5f).setOnComplete(()=>
        {
            isUsed = false;
        });
    }
}
