/*
 * Slides a wood piece between an open local x of 0.55 and a closed x of 0.78, negated when
 * isLeftLock is set. isOpen flips immediately, before the 0.5 s tween finishes.
 */
using UnityEngine;

public class Door023Wood : MonoBehaviour
{
	public bool isOpen = false;
	public bool isLeftLock = false;

	public void MoveWood()
	{
		if(!isOpen)
		{
			isOpen = true;

			if(isLeftLock) {
				LeanTween.moveLocalX (gameObject, -0.55f, 0.5f);
			} else {
				LeanTween.moveLocalX (gameObject, 0.55f, 0.5f);
			}
		}
		else
		{
			isOpen = false;

			if(isLeftLock) {
				LeanTween.moveLocalX (gameObject, -0.78f, 0.5f);
			} else {
				LeanTween.moveLocalX (gameObject, 0.78f, 0.5f);
			}
		}
	}
}
