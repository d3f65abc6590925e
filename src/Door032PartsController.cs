/*
 * Collects reports from the nine parts. When all are in place it plays the reveal: it shows the
 * active mosaic, swaps the parts for the key, fades the mosaic back out and makes the key
 * clickable.
 */
using UnityEngine;

public class Door032PartsController : MonoBehaviour
{
    public Door032Part[] parts;
    public GameObject key;
    public GameObject activeMosaic;
    GameManager gameManager;
    public RoomController controller;
    public Door032Tutorial tutorialController;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void CheckParts()
    {
        // Indices 0 to 8 are checked, so parts needs at least nine entries. Each part sets inSitu
        // just before calling here, so the last arrival triggers the reveal.
        if (parts[0].inSitu && parts[1].inSitu && parts[2].inSitu && parts[3].inSitu && parts[4].inSitu && parts[5].inSitu && parts[6].inSitu && parts[7].inSitu && parts[8].inSitu)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
            gameManager.GetInventoryController().CleanUp();
            LeanTween.alpha(activeMosaic, 1, 0.5f).setOnComplete(() =>
                {
                    key.SetActive(true);
                    foreach (Door032Part part in parts)
                    {
                        part.gameObject.SetActive(false);
                    }
                    // One second after the mosaic appears, Delay fades it out, and only then
                    // enables the key's collider and sets tutorial value 22.
                    Invoke("Delay", 1f);
                });
        }

        // Runs on every call, so the tutorial is refreshed after each part, including the last.
        tutorialController.Tutorial();
    }

    void Delay()
    {
        LeanTween.alpha(activeMosaic, 0, 0.5f).setOnComplete(()=>
        {
            key.GetComponent<Collider>().enabled = true;
            controller.tutorialAnimator.SetInteger("State", 22);
        });
        this.enabled = false;
    }
}
