/*
 * A vertical slider knob driven by tk2d UI events. ButtonDown hooks UpdateBtnPosition to the UI
 * manager's per-input update, so the knob follows the touch on y within the bottom and top local
 * limits, and ButtonRelease unhooks it. On release the knob snaps to the first nearby point.
 * MoveHandler tweens it there and then calls Door031CheckHandlers, which reads the knobs and may
 * open the door.
 */
using UnityEngine;

public class Door031SlideHandler : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    /// <summary>
    /// World-space gap between knob and touch, fixed at touch-down so the knob does not jump under
    /// the finger.
    /// </summary>
    Vector3 offset = Vector3.zero;
    /// <summary>
    /// Whether UpdateBtnPosition is currently subscribed; it guards against subscribing or
    /// unsubscribing twice.
    /// </summary>
    bool isBtnActive;
    GameManager gameManager;
    public RoomController controller;
    public float bottom;
    public float top;
    public Transform[] points;
    public Door031CheckHandlers handlersController;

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
            // Checks that a manager still exists before unsubscribing, so disabling mid-drag
            // leaves no handler on the update event.
            if (tk2dUIManager.Instance__NoCreate != null) tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
            isBtnActive = false;
        }
    }

    /// <summary>
    /// Only y follows the touch; x and z are kept. The clamp uses local y, so bottom and top are in
    /// the parent's space, while the move is made in world space.
    /// </summary>
    void UpdateBtnPosition()
    {
        Vector3 newButtonPosition = CalculateNewPos();
        newButtonPosition.x = transform.position.x;
        newButtonPosition.z = transform.position.z;
        transform.position = newButtonPosition;

        if (transform.localPosition.y < bottom)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, bottom, transform.localPosition.z);
        }
        else if (transform.localPosition.y > top)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, top, transform.localPosition.z);
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth is the z distance from camera to knob, so the screen point is projected onto
        // the knob's plane.
        Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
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
        // The offset is cleared first so CalculateNewPos returns the raw touch point. For example,
        // a knob at y 1.0 with the touch at 1.3 gives an offset of -0.3, so a later touch at 1.5
        // puts the knob at 1.2.
        offset = Vector3.zero;
        Vector3 newButtonPosition = CalculateNewPos();
        offset = transform.position - newButtonPosition;
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
        GetComponent<tk2dSprite>().SetSprite("Knob");
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
        }
        isBtnActive = false;

        AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);

        // Snaps to the first point within 0.8 units in x and y, so point order breaks ties. If no
        // point is that close, the knob stays where it was dropped and no check runs.
        for (int i = 0; i < points.Length; i++)
        {
            if (Vector2.Distance(points[i].transform.position, transform.position) < 0.8)
            {
                MoveHandler(i);
                // Dropping on point 0 moves only this knob; any other point also runs its
                // Door031Point, which moves the linked knobs.
                if (i != 0)
                {
                    points[i].GetComponent<Door031Point>().Point();
                }

                break;
            }
        }
    }

    /// <summary>
    /// Returns the index of the point whose position equals the knob's, or -1 while the knob is
    /// between points or mid-tween. MoveHandler tweens only y, so the knob's x and z must already
    /// match the points'.
    /// </summary>
    public int GetPosition()
    {
        for (int i = 0; i < points.Length; i++)
        {
            if (transform.position == points[i].transform.position)
            {
                return i;
            }
        }

        return -1;
    }

    public void MoveHandler(int position)
    {
        GetComponent<tk2dSprite>().SetSprite("Knob");

        // position must be a valid index into points. On arrival, the last point (index
        // points.Length - 1, e.g. 2 of 3 points) gives the active sprite. The check runs after
        // every arrival, including moves started by Door031Point.
        LeanTween.moveY(gameObject, points[position].transform.position.y, 0.2f).setOnComplete(() =>
        {
            if (position + 1 == points.Length)
            {
                GetComponent<tk2dSprite>().SetSprite("Knob_active");
            }

            handlersController.CheckHandlers();
        });
    }
}
