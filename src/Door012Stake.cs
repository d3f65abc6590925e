/*
 * Drives one of the five stakes in room 12 down on a click and marks it used, then asks the
 * controller whether all of them are down. After 0.2 s the stake shakes and pops back up to -1.3,
 * clearing isUsed, unless the door is already open, in which case it hides. A stake therefore
 * counts as down for about 0.58 s after its click (0.3 s down, 0.2 s wait, 4 × 0.02 s shake).
 */
using UnityEngine;

public class Door012Stake : MonoBehaviour
{
	public bool isUsed;
	private GameManager gameManager;
	public Door012StakeController stakeController;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OnDownStake ()
	{	
		AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
		isUsed = true;
		// isUsed is set before Tutorial runs, so the hint already counts this stake.
		stakeController.Tutorial ();
		GetComponent<Collider>().enabled=false;
		LeanTween.moveLocalY (gameObject, -2.8f, 0.3f).setEase (LeanTweenType.easeInOutExpo).setOnComplete (delegate() {
			Invoke("OnUpStake",0.2f);
			stakeController.CheckStake ();
		});

	}

	/// <summary>
	/// Called by name through Invoke after the stake reaches the bottom.
	/// </summary>
	void OnUpStake ()
	{		if(!stakeController.isOpened){
		// The shake steps -0.03, +0.06, -0.06 and +0.03 add up to zero, so the stake ends at its
		// starting x; each step is relative to where the previous one ended.
		LeanTween.moveLocalX (gameObject, this.transform.localPosition.x-0.03f, 0.02f).setOnComplete (delegate() {
			LeanTween.moveLocalX (gameObject, this.transform.localPosition.x+0.06f, 0.02f).setOnComplete (delegate() {
				LeanTween.moveLocalX (gameObject, this.transform.localPosition.x-0.06f, 0.02f).setOnComplete (delegate() {
					AudioSource.PlayClipAtPoint (gameManager.sndShowStake, Vector3.zero);
					LeanTween.moveLocalX (gameObject, this.transform.localPosition.x+0.03f, 0.02f).setOnComplete (delegate() {
						isUsed=false;
			LeanTween.moveLocalY (gameObject, -1.3f, 0.1f).setEase (LeanTweenType.easeInOutExpo).setOnComplete (delegate() {
								GetComponent<Collider>().enabled=true;
			});
						
					});
				});
			});
		});
		}else{gameObject.SetActive(false);}
	}
}
