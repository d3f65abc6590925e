/*
 * Shatters the topaz when it is clicked with "Hummer" active and the door state is 0. It swaps the
 * sprite, consumes the hammer, shows hint 4, reveals the key object and hands control to
 * Door033MoveTopaz.
 */
using UnityEngine;

public class Door033Topaz : MonoBehaviour 
{
	GameManager gameManager;
	public RoomController controller;
	public GameObject key;

	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void CrashTopaz()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null)
			{
				if(item.name.Equals("Hummer"))
				{
					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
					AudioSource.PlayClipAtPoint(gameManager.sndGlass, Vector3.zero);
					this.gameObject.GetComponent<tk2dSprite>().SetSprite("Topaz_shatters");
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					controller.tutorialAnimator.SetInteger("State", 4);
					key.SetActive(true);
					// Enabling the drag component runs its OnEnable, which attaches the touch
					// handlers; until now the topaz could not be dragged.
					this.gameObject.GetComponent<Door033MoveTopaz>().enabled = true;
					this.enabled = false;
				}
			}
		}
	}
}
