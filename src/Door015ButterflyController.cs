/*
 * Records which lamp cells the player feeds and compares each new entry with secondList at the
 * same index. A mismatch resets the attempt after a short delay, and a full match opens the room
 * 15 door and stores room 16 as unlocked. playerList starts with a placeholder 0, so only
 * positions 1 to 9 of secondList are ever compared.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class Door015ButterflyController : MonoBehaviour
{
		public GameObject butterfly;
		public GameObject door;
		public List <int> list=new List<int> {1,2,3,4,5,6,7,8,9,10};
		public List <int> secondList=new List<int> {6,1,2,5,8,10,4,9,3,7};
		/// <summary>
		/// The seed 0 sits at index 0, so the first pick lands at index 1. For example, the
		/// required picks are 1, 2, 5, 8, 10, 4, 9, 3, 7, which brings Count to 10.
		/// </summary>
		public List <int> playerList=new List<int> {0};
		
	public void ButtClickedOnLamp (string cell)
	{
		// An empty cell adds 0, which matches none of the compared entries and so forces a reset.
		// A non-empty string outside 01 to 10 adds nothing, and the last existing entry is
		// compared again.
		if(cell!=""){
				switch (cell) {
				case "01":
						playerList.Add (1);
						break;
				case "02":
						playerList.Add (2);
						break;
				case "03":
						playerList.Add (3);
						break;
				case"04":
						playerList.Add (4);
						break;
				case "05":
						playerList.Add (5);
						break;
				case "06":
						playerList.Add (6);
						break;
				case "07":
						playerList.Add (7);
						break;
				case "08":
						playerList.Add (8);
						break;
				case "09":
						playerList.Add (9);
						break;
				case"10":
						playerList.Add (10);
						break;
			
				default:
						break;
				}
		} else {
			playerList.Add(0);
		}

// Count is tested before indexing, so secondList (10 entries) is never read past its end.
if(playerList.Count>10||playerList[playerList.Count-1]!=secondList[playerList.Count-1] ){
				Invoke("Delay",0.01f);
			} else if (playerList.Count < 10) {
			}else
		{
				// Reached only with exactly 10 entries and the last one matching.
				controller.tutorialAnimator.SetInteger("State",10);
				OpenDoor ();
			}

			}

	void Delay(){
		// Resets the attempt: the next-level state becomes -1, the hint returns to 0, and
		// playerList is emptied and re-seeded with 0.
		gameManager.SetNextLevelState(-1);
		Debug.Log(gameObject.GetComponent<Animator>().name);
		controller.tutorialAnimator.SetInteger("State",0);
		playerList.RemoveRange (0, playerList.Count);
		playerList.Add (0);
	}

	void OpenDoor ()
	{

				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 16) {
						PlayerPrefs.SetInt ("LastOpenedRoomID", 16);	
						
				}
				// Progress is saved to PlayerPrefs before the door opens.
				PlayerPrefs.SetInt ("Room016State", 1);
				PlayerPrefs.Save ();
		controller.OpenDoor();
				enabled = false;
		}
}
