/*
 * Reacts to TongCup being used on the oven while the door state is 0. It consumes the item, starts
 * both fire effects, plays the steam sound and fades tongWithCup in over 1 s. When the fade ends,
 * it disables the oven collider, clicks tongWithCup and refreshes the tutorial after 0.1 s.
 */
using UnityEngine;

public class Door022Oven : MonoBehaviour
{
	public PickedItem tongWithCup;
	public ParticleSystem fire1;
	public ParticleSystem fire2;
	GameManager gameManager;
	public RoomController controller;
	public Door022Tutorial tutorialController;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void TakeOven()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
			
			if(activeItem != null && activeItem.name.Equals ("TongCup"))
			{
				controller.tutorialAnimator.SetInteger ("State", 0);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				fire1.Play();
				fire2.Play();
				AudioSource.PlayClipAtPoint (gameManager.sndSteam, Vector3.zero);
				LeanTween.alpha (tongWithCup.gameObject, 1f, 1f).setOnComplete (() => {
					// Turning off the collider after the fade stops the oven from taking clicks
					// again.
					gameObject.GetComponent<Collider>().enabled = false;
					tongWithCup.Click ();
					Invoke ("Delay", 0.1f);
				});
			}
		}
	}

	void Delay()
	{
		tutorialController.Tutorial ();
	}
}
