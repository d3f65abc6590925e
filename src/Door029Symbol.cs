/*
 * One clickable seal slot that cycles its symbol sprite through twelve names and reports every
 * change to Door029SymbolController, which reads the sprite ids to test the code. Once the code is
 * solved, the controller calls back ChangeSealSprite and HideSymbols on each seal.
 */
using UnityEngine;

public class Door029Symbol : MonoBehaviour
{
    GameManager gameManager;
    public RoomController controller;
    public tk2dSprite symbol;
    public Door029SymbolController symbolController;
    /// <summary>
    /// Index of the sprite shown on the next click, 0 to 11; starting at 1 makes the first click
    /// show the case-1 sprite.
    /// </summary>
    public int switcher = 1;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    /// <summary>
    /// Swaps this seal's own sprite, not the symbol's; the controller calls it for every seal when
    /// the code matches.
    /// </summary>
    public void ChangeSealSprite()
    {
        gameObject.GetComponent<tk2dSprite>().SetSprite("Seal_active");
    }

    public void HideSymbols()
    {
        // Both fades run in parallel over 0.8 s, and nothing is deactivated afterwards.
        LeanTween.alpha(gameObject, 0, 0.8f);
        LeanTween.alpha(symbol.gameObject, 0, 0.8f);
    }

    public void ChangeSymbol()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
        // Each case shows its sprite and advances switcher; case 11 wraps it to 0, so twelve
        // clicks return to the starting sprite.
        switch (switcher)
        {
            case 0:
                symbol.SetSprite("d");
                switcher++;
                break;
            case 1:
                symbol.SetSprite("E");
                switcher++;
                break;
            case 2:
                symbol.SetSprite("F");
                switcher++;
                break;
            case 3:
                symbol.SetSprite("g");
                switcher++;
                break;
            case 4:
                symbol.SetSprite("I");
                switcher++;
                break;
            case 5:
                symbol.SetSprite("j");
                switcher++;
                break;
            case 6:
                symbol.SetSprite("k");
                switcher++;
                break;
            case 7:
                symbol.SetSprite("L");
                switcher++;
                break;
            case 8:
                symbol.SetSprite("m");
                switcher++;
                break;
            case 9:
                symbol.SetSprite("R");
                switcher++;
                break;
            case 10:
                symbol.SetSprite("x");
                switcher++;
                break;
            case 11:
                symbol.SetSprite("y");
                switcher = 0;
                break;
            // A switcher outside 0 to 11 can only come from outside this class; it changes no
            // sprite, but the sound and the code check still run.
            default:
                break;
        }
        symbolController.CheckCode();
    }
}
