/*
 * Turns a use of the inventory item named Cup on this object into a three-step pouring sequence.
 * ClickCupWater consumes the item and fades this object in, and the end of that fade starts Sound.
 * Sound and Repeat then call each other through Invoke until pours reaches 3, raising the cup's
 * alpha each round. Finally the cup is clicked and Delay retargets the tutorial.
 */
using UnityEngine;

public class Door028Water : MonoBehaviour
{
    public ParticleSystem water;
    GameManager gameManager;
    /// <summary>
    /// Number of pours played so far; Sound stops repeating once it reaches 3.
    /// </summary>
    int pours;
    /// <summary>
    /// Cup alpha accumulated by Repeat: 0.33, 0.66, then 0.99 after the third pour.
    /// </summary>
    float alpha;
    public GameObject cup;
    public RoomController controller;
    public PickedItem newWater;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickCupWater()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pItem = gameManager.GetInventoryController().GetActiveItem();
            if (pItem != null && pItem.name.Equals("Cup"))
            {

                controller.tutorialAnimator.SetInteger("State", 0);
                // The collider is turned off and the component disabled below, so the cup cannot
                // be used here twice.
                GetComponent<Collider>().enabled = false;
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                LeanTween.alpha(gameObject, 1f, 0.5f).setOnComplete(() =>
                {
                    Sound();
                });

                cup.GetComponent<PickedItem>().enabled = true;
                this.enabled = false;
            }
        }
    }

    /// <summary>
    /// Deselecting the new water item points the animator at its cell, and selecting it switches to
    /// 7; the animator shows its cell right away.
    /// </summary>
    void Delay()
    {
        newWater.stateOnDeselect = newWater.GetCurrentCelId(newWater.currentCell);
        newWater.stateOnSelect = 7;

        controller.tutorialAnimator.SetInteger("State", newWater.GetCurrentCelId(newWater.currentCell));
    }

    void Sound()
    {
        if (pours < 3)
        {
            water.Play();
            pours++;
            Invoke("Repeat", 1.17f);
        }
        else
        {
            // After the third pour, this object is hidden, the particles stop, the cup is clicked
            // and the tutorial is retargeted.
            gameObject.SetActive(false);
            water.Stop();
            cup.GetComponent<PickedItem>().Click();
            Delay();
        }
    }

    void Repeat()
    {
        LeanTween.alpha(cup, alpha += 0.33f, 0.1f);
        AudioSource.PlayClipAtPoint(gameManager.sndWater, Vector3.zero);
        Sound();
    }
}
