/*
 * Cools the lava key when LavaKey is used on the water while the door state is 0. It consumes the
 * item, clears the tutorial, plays water and steam sounds with the steam effect, and fades in the
 * key over 0.7 s. After the fade it clicks the key and refreshes the tutorial 0.1 s later.
 */
using UnityEngine;

public class Door022Water : MonoBehaviour
{
	public PickedItem key;
	public ParticleSystem steam;
	GameManager gameManager;
	public RoomController controller;
	public Door022Tutorial tutorialController;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void TouchWater()
	{
		if(gameManager.GetDoorState () == 0)
		{
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();

			if(activeItem != null && activeItem.name.Equals ("LavaKey"))
			{
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.tutorialAnimator.SetInteger ("State", 0);
				AudioSource.PlayClipAtPoint (gameManager.sndWater2, Vector3.zero);
				steam.Play ();
				LeanTween.alpha (key.gameObject, 1f, 0.7f).setOnComplete (() => {
					key.Click ();
					Invoke ("Delay", 0.1f);
				});
				// This sits outside the completion callback, so it plays at the same moment as the
				// water sound, not after the fade.
				AudioSource.PlayClipAtPoint (gameManager.sndSteam, Vector3.zero);
			}
		}
	}
	
	void Delay()
	{
		tutorialController.Tutorial ();
	}
}
