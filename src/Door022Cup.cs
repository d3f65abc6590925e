/*
 * Handles items applied to the cup while the door state is 0. An IronItem is consumed and the
 * sprite switches to the ingot version. A Tong is consumed only when the sprite id is 12; tongCup
 * then fades in, this object is hidden and tongCup is clicked. Both paths refresh the tutorial 0.1
 * s later through Delay.
 */
using UnityEngine;

public class Door022Cup : MonoBehaviour
{
	public PickedItem tongCup;
	GameManager gameManager;
	public RoomController controller;
	public Door022Tutorial tutorialController;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void AddedIronItem()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();

			// Items are matched by GameObject name, so renaming the inventory objects breaks this
			// check.
			if(activeItem != null && activeItem.name.Equals ("IronItem"))
			{
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
				gameObject.GetComponent<tk2dSprite>().SetSprite("Cup_with_ingot");
				// Invoke looks the method up by its string name, so Delay must keep that exact
				// name.
				Invoke("Delay", 0.1f);
			}
			else if(activeItem != null && activeItem.name.Equals ("Tong") && gameObject.GetComponent<tk2dSprite>().spriteId == 12)
			{
				controller.tutorialAnimator.SetInteger ("State", 0);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
				LeanTween.alpha (tongCup.gameObject, 1f, 0.5f).setOnComplete (() => {
					gameObject.SetActive(false);
					tongCup.Click();
					Invoke("Delay", 0.1f);
				});
			}
		}
	}

	void Delay()
	{
		tutorialController.Tutorial ();
	}
}
