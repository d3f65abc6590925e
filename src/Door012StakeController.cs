/*
 * Opens the room 12 door when all five stakes are pressed down at the same time, and sets the
 * tutorial hint from how many stakes are pressed in order. On success it sets isOpened, which
 * stakes read to hide instead of rising. It then sinks every stake to -3.2 and stores room 13 as
 * unlocked.
 */
using UnityEngine;

public class Door012StakeController : MonoBehaviour
{
public Door012Stake[] stakes;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject switchLevelregion;
	public bool isOpened;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void CheckStake ()
	{
		// Called from each stake's down-tween callback; it needs at least five entries and every
		// isUsed true at that moment.
		if (stakes [0].isUsed && stakes [1].isUsed && stakes [2].isUsed && stakes [3].isUsed && stakes [4].isUsed) {
						isOpened = true;
						controller.tutorialAnimator.SetInteger ("State", 0);
			foreach(Door012Stake s in stakes){
				// Stops any stake that is shaking or rising. A pending OnUpStake still runs but
				// hides the stake, since isOpened is already true.
				LeanTween.cancel(s.gameObject);
				LeanTween.moveLocalY(s.gameObject,-3.2f,0.5f);
			}
			OpenThisDoor ();
				}

	}

	void OpenThisDoor ()
	{
		switchLevelregion.transform.localPosition = new Vector3 (0f, 0f, 0f);
		controller.OpenDoor ();
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 13) {
						PlayerPrefs.SetInt ("LastOpenedRoomID", 13);	
				}
		PlayerPrefs.SetInt ("Room013State", 1);
		PlayerPrefs.Save ();
		enabled = false;
	}

	#region Tutorial

	public void Tutorial ()
	{
		// Hint is 1 plus the number of consecutively used stakes from index 0, capped at 5. For
		// example, stakes 0 and 2 down with stake 1 up gives 2.
		if (stakes [0].isUsed) {
						controller.tutorialAnimator.SetInteger ("State", 2);
			if (stakes [1].isUsed) {
				controller.tutorialAnimator.SetInteger ("State", 3);
				if (stakes [2].isUsed) {
					controller.tutorialAnimator.SetInteger ("State", 4);
					if (stakes [3].isUsed) {
						controller.tutorialAnimator.SetInteger ("State", 5);
						if (stakes [4].isUsed) {
						}
					}
				}
			}
				} else {
						controller.tutorialAnimator.SetInteger ("State", 1);
				}
	}

	#endregion
}
