/*
 * Each MoveStep call alternates the step between top and bottom by tween, starting with a move to
 * top because switcher begins at 2. isTop changes immediately, while every lever collider is
 * re-enabled only when the final tween completes.
 */
using UnityEngine;

public class Door008Step : MonoBehaviour
{		
	public float bottom;
	public float top;
	private int switcher = 2;
	private GameManager gameManager;
	public bool isTop = false;
	public Door008CheckStep stepController;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void MoveStep(){		
		switch (switcher) {
			case 1:
				isTop = false;	
					// Cancel first stops any tween already running on the step. Going down, the
					// step rises 0.1 for 0.1 s before dropping to bottom.
					LeanTween.cancel(gameObject);	
					LeanTween.moveLocalY (gameObject, transform.localPosition.y + 0.1f, 0.1f).setEase(LeanTweenType.easeInOutQuad).setOnComplete (() => {								
						LeanTween.moveLocalY (gameObject, bottom, 0.5f).setEase(LeanTweenType.easeInOutQuad).setOnComplete (() => {	
							foreach(GameObject l in stepController.levers){
								l.GetComponent<Collider> ().enabled = true;
							}	
						});		
				});
				switcher++;
			break;

			case 2:
				isTop = true;
					LeanTween.cancel(gameObject);	
					LeanTween.moveLocalY (gameObject, top, 0.5f).setEase(LeanTweenType.easeInOutQuad).setOnComplete (() => {
						foreach(GameObject l in stepController.levers){
							l.GetComponent<Collider> ().enabled = true;
						}	
					});	
				switcher = 1;
			break;
		}
	}
}
