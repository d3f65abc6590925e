/*
 * Checks the four stones of room 11 for the solving combination and places the touch hint over the
 * next stone to press. On a match it resets the hint, plays the magic sound and lifts every stone.
 * It then slides the rock and bush away, and only after the bush arrives does it open the door and
 * store room 12 as unlocked.
 */
using UnityEngine;

public class Door011StoneController : MonoBehaviour
{
		public Door011Stone[] stone;
		private GameManager gameManager;
		public RoomController controller;
		public GameObject switchLevelregion;
		public GameObject rock;
		public GameObject bush;
		public GameObject touch;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OwlSound ()
	{
		AudioSource.PlayClipAtPoint (gameManager.sndOwl, Vector3.zero);
	}

	public void CheckStones ()
	{
				// Since switcher holds the next index, this match means stone 0 rests at -2, stone
				// 1 at -1.2, stone 2 at -0.8 and stone 3 at -0.4. The stone array needs at least
				// four entries.
				if (stone [0].switcher == 1 && stone [1].switcher == 3 && stone [2].switcher == 4 && stone [3].switcher == 0) {
						controller.tutorialAnimator.SetInteger ("State", 0);
			AudioSource.PlayClipAtPoint (gameManager.sndMagic, Vector3.zero);
			foreach(Door011Stone s in stone){
				s.enabled=false;
				// This call also cancels the drop tween started by the winning click, so that
				// drop's completion callback is not expected to run.
				LeanTween.cancel(s.gameObject);
				LeanTween.moveLocalY(s.gameObject,4f,1f);
			}
						LeanTween.moveLocalX (rock, -2.5f, 1f);
						// The door opens only after the bush's 1 s slide completes.
						LeanTween.moveLocalX (bush, -3f, 1f).setOnComplete (delegate() {
								OpenThisDoor ();
						});
				}

	}

	void OpenThisDoor (){
		switchLevelregion.transform.localPosition=new Vector3(0f,0f,0f);
		controller.OpenDoor();
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 12) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 12);	
		}
		PlayerPrefs.SetInt("Room012State",1);
		PlayerPrefs.Save ();
		enabled=false;
	}

	#region Tutorial

	public void Tutorial ()
	{
		if(stone[0].switcher==1){
			// Each stone already at its target moves the hint to the next stone, with x set per
			// stone and y 0.4 above that stone. If stone 0 is not yet correct, the hint sits over
			// stone 0 with no y offset.
			touch.transform.localPosition=new Vector3(0.4f,stone[1].transform.localPosition.y+0.4f,-3f);
			if(stone[1].switcher==3){
				touch.transform.localPosition=new Vector3(1.21f,stone[2].transform.localPosition.y+0.4f,-3f);
				if(stone[2].switcher==4){
					touch.transform.localPosition=new Vector3(2f,stone[3].transform.localPosition.y+0.4f,-3f);
					if(stone[3].switcher==0){
				
					}
				}
			}
		}else{
				touch.transform.localPosition=new Vector3(-0.45f,stone[0].transform.localPosition.y,-3f);
		}


	}

	#endregion
}
