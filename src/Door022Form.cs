/*
 * Handles clicks on the mould while the door state is 0. Using TongWithCup consumes it and fades
 * the key to full alpha over 0.5 s. A later click, once the key's alpha has reached 1, hides this
 * renderer, clicks the key and refreshes the tutorial.
 */
using UnityEngine;

public class Door022Form : MonoBehaviour
{
	public PickedItem key;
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
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();

			if(activeItem != null && activeItem.name.Equals ("TongWithCup"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
				LeanTween.alpha(key.gameObject, 1f, 0.5f);
			}
			else if(key.GetComponent<tk2dSprite>().color.a >= 1)
			{
				gameObject.GetComponent<Renderer>().enabled = false;
				key.Click();
				Invoke("Delay", 0.1f);
			}
		}
	}
	
	void Delay()
	{
		tutorialController.Tutorial ();
	}
}
