/*
 * Clears the web when it is clicked with the broom active in the inventory and the door state is
 * 0; any other click does nothing.
 */
using UnityEngine;

public class Door032Web : MonoBehaviour {
	
	GameManager gameManager; 
	public RoomController controller;
	public Door032Tutorial tutorialController;
	
	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void TakeOffWeb()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null)
			{
				if(item.name.Equals("Broom"))
				{
					// The broom is taken out of its inventory cell before the fade begins.
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					controller.tutorialAnimator.SetInteger("State", 0);
					AudioSource.PlayClipAtPoint(gameManager.sndRustle, Vector3.zero);
					LeanTween.alpha( this.gameObject, 0.0f, 0.5f ).setOnComplete(()=>
					{
						// The collider is turned off only when the fade ends, and Door032Tutorial
						// reads web.enabled, so the refreshed hint sees the web as gone.
						this.GetComponent<Collider>().enabled = false;
						tutorialController.Tutorial();
					});
					
					this.enabled = false;
					
				}
			}
		}
	}
}
