/*
 * Slides the main menu, the level grid and the helper in and out with LeanTween, using fixed local
 * coordinates as their shown and hidden spots.
 */
using UnityEngine;

/// <summary>
/// Описывает анимацию меню
/// </summary>

public class MenuController : MonoBehaviour
{
    public GameObject mainMenuGroup;
    public GameObject levelsMenuGroup;
	public GameObject helper;

    public void ShowMainMenu()
    {
        // The main menu is shown at y -0.6 and hidden at y 6, and the level grid is shown at x 0
        // and hidden at x 10.
        LeanTween.moveLocalY(mainMenuGroup, -0.6f, 0.7f).setEase(LeanTweenType.easeSpring);
        LeanTween.moveLocalX(levelsMenuGroup, 10, 0.6f);
		// The helper sits at x -1.4 beside the main menu, at -4.5 beside the levels and at -10 off
		// screen.
		LeanTween.moveLocalX(helper, -1.4f, 0.7f).setEase(LeanTweenType.easeSpring);
    }

    public void ShowLevelsMenu()
    {
		LeanTween.moveLocalY(mainMenuGroup, 6, 0.6f);
        LeanTween.moveLocalX(levelsMenuGroup, 0, 0.7f).setEase(LeanTweenType.easeSpring);
		LeanTween.moveLocalX(helper, -4.5f, 0.6f).setEase(LeanTweenType.easeSpring);
    }
    
    public void HideLevelsMenu()
    {
        LeanTween.moveLocalX(levelsMenuGroup, 10, 0.6f);
    }

    public void HideMainMenu()
    {
        LeanTween.moveLocalY(mainMenuGroup, 6, 0.6f);
		LeanTween.moveLocalX(helper, -10, 0.6f).setEase(LeanTweenType.easeSpring);
    }
}
