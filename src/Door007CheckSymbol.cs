/*
 * Compares four symbol sprites against a fixed sequence of sprite ids and moves the tutorial
 * animator one state further for each matching leading symbol. A full match hides the panel and
 * opens the door. In every case it then copies each symbol's sprite id onto the matching item
 * sprite.
 */
using UnityEngine;

public class Door007CheckSymbol : MonoBehaviour 
{
	public tk2dSprite[] symbol;
	public tk2dSprite[] symbolItems;
	public RoomController controller;
	public Door007Blank blank;

	public void CheckSymbols(){		
		if (symbol [0].spriteId == 10) {
			controller.tutorialAnimator.SetInteger ("State", 3);
			if (symbol [1].spriteId == 6) {
				controller.tutorialAnimator.SetInteger ("State", 4);
				if (symbol [2].spriteId == 12) {
					controller.tutorialAnimator.SetInteger ("State", 5);
					if (symbol [3].spriteId == 10) {
						controller.tutorialAnimator.SetInteger ("State", 0);
						blank.HideBlank ();
						blank.OpenThisDoor ();
					}
				}
			}
		} else {
			controller.tutorialAnimator.SetInteger ("State", 2);
		}

		symbolItems [0].SetSprite (symbol [0].spriteId);
		symbolItems [1].SetSprite (symbol [1].spriteId);
		symbolItems [2].SetSprite (symbol [2].spriteId);
		symbolItems [3].SetSprite (symbol [3].spriteId);
	}
}
