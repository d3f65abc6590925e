/*
 * Removes the stone with a single click: it fades the stone and sinks it, deactivates the object
 * at the end of the tween, and enables part's collider.
 */
using UnityEngine;

public class Door032Stone : MonoBehaviour {
	
	public GameObject part;
	GameManager gameManager;
	public RoomController controller;
	public Door032Tutorial tutorialController;
	
	void Start()
    {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void ClickStone()
	{
		controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
		
		LeanTween.moveLocalY(this.gameObject, -1.7f, 0.6f).setEase(LeanTweenType.easeInOutExpo).setOnComplete(()=>
		{
			this.gameObject.SetActive(false);
		});
		LeanTween.alpha( this.gameObject, 0f, 0.5f );

		// part's collider is enabled at once rather than after the tween, so the next piece is
		// clickable while the stone is still fading.
		part.GetComponent<Collider>().enabled = true;
		
		this.GetComponent<Collider>().enabled = false;
		tutorialController.Tutorial();
		
		this.enabled = false;
	}
}
