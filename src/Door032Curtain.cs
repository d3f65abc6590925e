/*
 * A curtain that the player drags sideways to shrink; it follows the same tk2d drag pattern as the
 * sliders, but the touch drives localScale.x instead of position. ButtonDown hooks
 * UpdateBtnPosition to the UI manager's input update. Once the scale falls below 0.5, the curtain
 * ends the drag, disables itself and enables the part's collider.
 */
using UnityEngine;

public class Door032Curtain : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    /// <summary>
    /// Difference between localScale and the negated touch point at touch-down, so the scale starts
    /// from its current value.
    /// </summary>
    Vector3 offset = Vector3.zero;
    bool isBtnActive;

    GameManager gameManager;
    public RoomController controller;
    public GameObject part;
    public Door032Tutorial tutorialController;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    private void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }
        if (isBtnActive)
        {
            if (tk2dUIManager.Instance__NoCreate != null) tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
            isBtnActive = false;
        }
    }

    /// <summary>
    /// Only the x scale follows the touch; the y and z scale are copied back unchanged.
    /// </summary>
    void UpdateBtnPosition()
    {
        Vector3 newButtonPosition = CalculateNewPos();
        newButtonPosition.y = transform.localScale.y;
        newButtonPosition.z = transform.localScale.z;
        transform.localScale = newButtonPosition;

        // Capped at 1 so the curtain cannot grow past full size. For example, scale 1 with
        // touch-down at x 2 gives offset.x 3, and moving the touch to 2.6 gives 0.4, which ends
        // the drag.
        if (transform.localScale.x > 1)
        {
            transform.localScale = new Vector3(1, transform.localScale.y, transform.localScale.z);
        }
        else if (transform.localScale.x < 0.5f)
        {
            // ButtonRelease unhooks the update first, so this branch runs once, and OnDisable then
            // finds isBtnActive false. The scale stays where it fell, below 0.5.
            ButtonRelease();
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndShowStake, Vector3.zero);
            GetComponent<Collider>().enabled = false;
            part.GetComponent<Collider>().enabled = true;
            tutorialController.Tutorial();
            this.enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The world point is negated, so moving the touch toward larger x lowers the scale.
        Vector3 newPos = -cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
        newPos.z = transform.position.z;
        newPos += offset;
        return newPos;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += this.UpdateBtnPosition;
        }
        isBtnActive = true;
        offset = Vector3.zero;
        Vector3 newButtonPosition = CalculateNewPos();
        // The offset is taken from localScale, not position, because scale is what
        // UpdateBtnPosition drives.
        offset = transform.localScale - newButtonPosition;
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
