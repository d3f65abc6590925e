/*
 * Chooses the tutorial animator value from where the left and right slider knobs rest, once at
 * Start and again on every CheckHandlers call.
 */
using UnityEngine;

public class Door031Tutorial : MonoBehaviour
{
    public Door031SlideHandler leftHandler;
    public Door031SlideHandler rightHandler;
    public RoomController controller;

    void Start()
    {
        Tutorial();
    }

    public void Tutorial()
    {
        // Left at point 0 gives 2; left at point 1 gives 3, 4 or 5 for right at points 2, 1 or 0.
        // Any other combination, including -1 while a knob is between points, leaves the animator
        // as it was.
        if (leftHandler.GetPosition() == 0)
        {
            controller.tutorialAnimator.SetInteger("State", 2);
        }
        else if (leftHandler.GetPosition() == 1)
        {
            if (rightHandler.GetPosition()==2)
            {
                controller.tutorialAnimator.SetInteger("State", 3);
            }
            else if (rightHandler.GetPosition() == 1)
            {
                controller.tutorialAnimator.SetInteger("State", 4);
            }
            else if (rightHandler.GetPosition() == 0)
            {
                controller.tutorialAnimator.SetInteger("State", 5);
            }
        }
    }
}
