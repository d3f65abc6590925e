/*
 * Breaks open the cube top when it is clicked with the active item named "Hummer" and the door
 * state is 0. The code cross-fades the closed top out and openTop in, then shows hint 2.
 */
using UnityEngine;

public class Door033CubeTop : MonoBehaviour 
{
	public GameObject openTop;
	GameManager gameManager;
	public RoomController controller;

	void Start () 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenCube()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null)
			{
				if(item.name.Equals("Hummer"))
				{
					// The hammer is only deselected rather than extracted, so it stays available
					// for Door033Topaz, which also expects "Hummer".
					item.Deselect();
					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
					controller.tutorialAnimator.SetInteger("State", 0);
					this.GetComponent<Collider>().enabled = false;
					LeanTween.alpha( this.gameObject, 0.0f, 0.5f );
					LeanTween.alpha( openTop, 1.0f, 0.5f ).setOnComplete(()=>
					{
						// Hint 2 appears only after openTop has fully faded in.
						controller.tutorialAnimator.SetInteger("State", 2);
					});
					
					this.enabled = false;
				}
			}
		}
	}
}
