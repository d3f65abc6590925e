/*
 * Watches the device accelerometer while room 32 is active. Once the phone has been held past the
 * tilt threshold long enough, it slides this object up and enables a part's collider. Short dips
 * below the threshold are forgiven by a separate reset timer.
 */
using UnityEngine;

public class Door032RotatePhone : MonoBehaviour
{
    GameManager gameManager;
    float elapsedTime;
    /// <summary>
    /// Time spent below the threshold; only 0.5 s of it in a row clears elapsedTime.
    /// </summary>
    float elapsedResetTime;
    public RoomController roomController;
    bool isBusy;
    private Vector3 currentAcceleration = Vector3.zero;
    public Collider part;
    public Door032Tutorial tutorialController;

    /// <summary>
    /// Seconds of sustained tilt needed before the slide.
    /// </summary>
    float timeToShake = 1.5f;

    void Start()
    {
        currentAcceleration = Input.acceleration;
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // Overrides any inspector value with the RoomController found on this object or a parent.
        roomController = GetComponentInParent<RoomController>();
    }

    void Update()
    {
        if (gameManager.GetActiveRoomId() == 32 && !isBusy)
        {
            float angle = Vector3.Angle(currentAcceleration, Input.acceleration);
            if (currentAcceleration.Equals(Input.acceleration))
            {
                angle = 0;
            }

            // For example, 1.0 s at y >= 0.7, then a 0.3 s dip, then 0.6 s more gives elapsedTime
            // 1.6, which is over 1.5 and triggers, because the dip never reached 0.5 s.
            if (Input.acceleration.y >= 0.7f)
            {
                elapsedResetTime = 0;
                elapsedTime += Time.deltaTime;

                if (elapsedTime > timeToShake)
                {
                    // isBusy and disabling the component stop Update, so the slide happens only
                    // once.
                    isBusy = true;
                    this.enabled = false;
                    roomController.tutorialAnimator.SetInteger("State", 0);
                    GetComponent<Collider>().enabled = false;
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
                    LeanTween.moveLocalY(gameObject, 2.2f, 0.5f).setOnComplete(() =>
                    {
                        AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                        part.enabled = true;
                        tutorialController.Tutorial();
                    });
                }
            }
            else
            {
                elapsedResetTime += Time.deltaTime;

                if (elapsedResetTime > 0.5f)
                {
                    elapsedTime = 0;
                    elapsedResetTime = 0;
                }
            }
        }
    }
}
