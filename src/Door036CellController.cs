/*
 * Judges the door 36 crystal puzzle. Check rebuilds every cell's currentCrystall from positions,
 * then CheckCrystals compares cells 0 to 7 with their correct crystals. On a full match it
 * disables the buttons and the reset, lights the gems, slides the lock down, and opens the door
 * half a second after the slide ends. Reset restores the starting layout and sends value to the
 * tutorial.
 */
using UnityEngine;

public class Door036CellController : MonoBehaviour {
	
	public Door036Cell[] cells;
	public Door036Crystall[] crystals;
	public Collider[] buttons;

	private GameManager gameManager;
	public RoomController controller;
	public GameObject locker;
	public GameObject reset;
	public string value;
	public Door036Tutorial tutorial;

	//--------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	//--------------------
	public void Check(){

		foreach(Door036Cell cell in cells){
			// The first crystal within 0.1 units of the cell claims it and the loop stops; a
			// crystal 0.05 away matches. If none is that close, the else branch leaves the cell
			// null.
			for(int c = 0; c < crystals.Length; c++){
				if(Vector2.Distance(cell.transform.localPosition, crystals[c].transform.localPosition) < 0.1f){
					cell.currentCrystall = crystals[c];
					break;
				}else{
					cell.currentCrystall = null;
				}


			}
		}

		CheckCrystals();
	}

	//--------------------
	private void CheckCrystals(){
		// Only indices 0 to 7 are compared, so cells needs at least eight entries. Null equals
		// null, so a cell whose correct crystal is null counts as right when empty.
		if(cells[0].currentCrystall == cells[0].correctCrystall && cells[1].currentCrystall == cells[1].correctCrystall && cells[2].currentCrystall == cells[2].correctCrystall &&
			 cells[3].currentCrystall == cells[3].correctCrystall && cells[4].currentCrystall == cells[4].correctCrystall && cells[5].currentCrystall == cells[5].correctCrystall &&
			 cells[6].currentCrystall == cells[6].correctCrystall && cells[7].currentCrystall == cells[7].correctCrystall){
			buttons[0].enabled = false;
			buttons[1].enabled = false;

			foreach(Door036Crystall cry in crystals){
				cry.GetComponent<tk2dSprite>().SetSprite("White_gem_active");
			}

			LeanTween.alpha(reset, 0f, 0.4f);
			reset.GetComponent<Collider>().enabled = false;

			LeanTween.moveLocalY(locker, -1.2f, 0.5f).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() => {
				locker.GetComponent<tk2dSprite>().SetSprite("Skull_lock_broken");
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
				// Invoke finds OpenThisDoor by its name string, so the two must stay the same.
				Invoke("OpenThisDoor", 0.5f);
			});

			enabled = false;
		}
	}

	//--------------------
	void OpenThisDoor(){
		controller.OpenDoor();

		// Only raises the saved furthest room, never lowers it.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 37){
			PlayerPrefs.SetInt("LastOpenedRoomID", 37);
		}

		PlayerPrefs.SetInt("Room037State", 1);
		PlayerPrefs.Save();
		enabled = false;
	}

	//------------------
	public void Reset(){

		foreach(Door036Cell cell in cells){
			cell.ResetCurrentCry();
		}

		tutorial.PutValue(value);

	}
}
