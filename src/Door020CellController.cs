/*
 * Runs a 4x4 sliding puzzle. Each Door020Item reports a press through GetCellByMatrixCoords, which
 * records the pressed cell's index and grid coordinates, and a swipe then calls CheckCell, which
 * slides that item into a neighbouring cell only if the target is inside the grid and empty. The
 * cell bookkeeping changes at once while LeanTween animates the move, and when the tween ends
 * CheckItems tests whether every cell holds its required element. A solved grid starts a timed
 * chain through Delay and OpenThisDoor that hides the frame, opens the door and saves progress in
 * PlayerPrefs. Tutorial moves a looping hint pointer along a fixed solution, and Reset restores
 * the cells and, while the tutorial shows, that pointer.
 */
using UnityEngine;

public class Door020CellController : MonoBehaviour {

	/// <summary>
	/// Sixteen cells in row-major order, so index = row * 4 + column; the loops here index it up to
	/// 15.
	/// </summary>
	public Door020Cell[] cells;
	/// <summary>
	/// Grid side length, also used to split an index into row and column.
	/// </summary>
	private static int FIELD_SIZE = 4;
	/// <summary>
	/// Column, row and index of the cell last pressed. GetCellByMatrixCoords sets them and
	/// CheckCell, ExchangeItems and Tutorial read them, so a press must come before a swipe.
	/// </summary>
	private int x;
	private int y;
	private int id;
	/// <summary>
	/// Slides counted since the last Reset while the tutorial shows; Tutorial compares it with its
	/// step number.
	/// </summary>
	private int moves;

	private GameManager gameManager;
	public RoomController controller;
	/// <summary>
	/// Activated once the grid is solved.
	/// </summary>
	public GameObject item16;
	/// <summary>
	/// Must carry a Door020Reset, whose HideFrame is called by Delay.
	/// </summary>
	public GameObject reset;
	/// <summary>
	/// Hint pointer object that Tutorial and Reset move and loop.
	/// </summary>
	public GameObject touch;
	public int[] a;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Finds the cell whose current element has the same name as the pressed item, stores its index
	/// in id and derives y and x from it. Example: index 6 gives y = 6 / 4 = 1 and x = 6 - 4 = 2.
	/// If no cell matches, id keeps its earlier value.
	/// </summary>
	public Door020Cell GetCellByMatrixCoords(Door020Item targetItem) {
		for (int i = 0; i < 16; i++) {
			if (cells[i].currentElement != null) {
				if (targetItem.name == cells[i].currentElement.name) {
					id = i;
				}
			}
		}
		y = id / FIELD_SIZE;
		x = id - y * FIELD_SIZE;

		// The returned cell is chosen separately, from the number in the item's name after its
		// first seven characters, minus one; Door020Item ignores this return value.
		return cells[int.Parse(targetItem.name.Substring(7)) - 1];
	}

	/// <summary>
	/// offsetX and offsetY are the swipe direction; moves that would leave the 4x4 grid are dropped
	/// here.
	/// </summary>
	public void CheckCell(int offsetX, int offsetY) {
		// Example: from x = 3, offsetX = 1 gives 4, which fails the bound, so nothing happens.
		if (x + offsetX >= 0 && x + offsetX < FIELD_SIZE && y + offsetY >= 0 && y + offsetY < FIELD_SIZE) {
			ExchangeItems(CoordsToId(x + offsetX, y + offsetY));
		}
	}

	/// <summary>
	/// Inverse of the split in GetCellByMatrixCoords: column 2, row 1 gives 1 * 4 + 2 = 6.
	/// </summary>
	private int CoordsToId(int x, int y) {
		return y * FIELD_SIZE + x;
	}

	/// <summary>
	/// Moves the pressed item only into an empty cell; a swipe toward an occupied cell does
	/// nothing.
	/// </summary>
	private void ExchangeItems(int targetCellId) {
		if (cells[targetCellId].currentElement == null) {
			// Tutorial runs while id is still the source cell of this slide, so it can compare it
			// with the scripted step.
			Tutorial();
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			// CheckItems runs only when the tween finishes, so the win test sees the layout after
			// this slide.
			LeanTween.move(cells[id].currentElement.gameObject, cells[targetCellId].transform.position, 0.5f).setOnComplete(() => {
				CheckItems();
			});
			// Ownership moves at once, before the tween ends, so a press during the animation
			// already sees the new layout.
			cells[targetCellId].currentElement = cells[id].currentElement;
			cells[id].currentElement = null;
		}
	}

	/// <summary>
	/// Solved only when all 16 cells hold exactly their required element, compared by reference.
	/// </summary>
	private void CheckItems() {
		if (cells[0].currentElement == cells[0].requiredElement && cells[1].currentElement == cells[1].requiredElement &&
			cells[2].currentElement == cells[2].requiredElement && cells[3].currentElement == cells[3].requiredElement &&
			cells[4].currentElement == cells[4].requiredElement && cells[5].currentElement == cells[5].requiredElement &&
			cells[6].currentElement == cells[6].requiredElement && cells[7].currentElement == cells[7].requiredElement &&
			cells[8].currentElement == cells[8].requiredElement && cells[9].currentElement == cells[9].requiredElement &&
			cells[10].currentElement == cells[10].requiredElement && cells[11].currentElement == cells[11].requiredElement &&
			cells[12].currentElement == cells[12].requiredElement && cells[13].currentElement == cells[13].requiredElement &&
			cells[14].currentElement == cells[14].requiredElement && cells[15].currentElement == cells[15].requiredElement) {
			AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
			item16.SetActive(true);
			// Only cells 0 to 14 are walked, and the loop reads each one's element, so all of them
			// must be filled in the solved layout.
			for (int i = 0; i < 15; i++) {
				cells[i].currentElement.GetComponent<Collider>().enabled = false;
			}
			// Invoke finds Delay by name, so renaming it breaks the chain; the door opens about
			// two seconds after the solving slide ends.
			Invoke("Delay", 1.0f);
		}
	}

	private void Delay() {
		// Slides the frame away a second before the door opens.
		reset.GetComponent<Door020Reset>().HideFrame();
		Invoke("OpenThisDoor", 1.0f);
	}

	private void OpenThisDoor() {
		controller.OpenDoor();
		// Raises the saved last-opened room to 21 but never lowers it; with no saved value the
		// default 1 counts as lower.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 21) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 21);
		}
		PlayerPrefs.SetInt("Room021State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}

	/// <summary>
	/// Restores all 16 cells; Door020Reset puts the item transforms back before it calls this.
	/// </summary>
	public void Reset() {
		for (int i = 0; i < 16; i++) {
			cells[i].Restart();
		}
		// The hint restarts only while the tutorial animator sits at local x 0, the same test
		// Tutorial uses; the first hint again shows a slide from cell 12 to 8 and the step count
		// starts over.
		if (controller.tutorialAnimator.transform.localPosition.x == 0) {
			LeanTween.cancel(touch);
			touch.transform.position = cells[12].transform.position;
			LeanTween.move(touch, cells[8].transform.position, 1.0f).setLoopClamp();
			moves = 0;
		}
	}

	/// <summary>
	/// Advances the hint pointer one scripted move per slide. moves counts the slides made and a
	/// holds the expected source cell per step, so a needs at least 46 entries. The first move off
	/// script parks the pointer on the reset button, and later steps then never match until Reset
	/// sets moves back to 0.
	/// </summary>
	public void Tutorial() {
		// Slides made while the animator is elsewhere are not counted.
		if (controller.tutorialAnimator.transform.localPosition.x == 0) {
			// moves is raised before the tests, so the first slide checks step 1 against a[0].
			moves++;
			// Each branch checks the source cell and step number, then places the pointer on the
			// next move's source cell and loops it toward that move's destination; the comment in
			// each names the slide just made.
			if ((id == a[0]) && (moves == 1)) {
				// 12-8
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[12].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[1]) && (moves == 2)) {
				// 13-12
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[2]) && (moves == 3)) {
				// 9-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[3]) && (moves == 4)) {
				// 5-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[1].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[4]) && (moves == 5)) {
				// 1-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[0].transform.position;
				LeanTween.move(touch, cells[1].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[5]) && (moves == 6)) {
				// 0-1
				LeanTween.cancel(touch);
				touch.transform.position = cells[4].transform.position;
				LeanTween.move(touch, cells[0].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[6]) && (moves == 7)) {
				// 4-0
				LeanTween.cancel(touch);
				touch.transform.position = cells[8].transform.position;
				LeanTween.move(touch, cells[4].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[7]) && (moves == 8)) {
				// 8-4
				LeanTween.cancel(touch);
				touch.transform.position = cells[12].transform.position;
				LeanTween.move(touch, cells[8].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[8]) && (moves == 9)) {
				// 12-8
				LeanTween.cancel(touch);
				// Example: on the ninth slide, if id equals a[8], the pointer jumps to cell 13 and
				// loops toward cell 12, hinting the tenth slide.
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[12].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[9]) && (moves == 10)) {
				// 13-12
				LeanTween.cancel(touch);
				touch.transform.position = cells[14].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[10]) && (moves == 11)) {
				// 14-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[14].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[11]) && (moves == 12)) {
				// 10-14
				LeanTween.cancel(touch);
				touch.transform.position = cells[6].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[12]) && (moves == 13)) {
				// 6-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[6].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[13]) && (moves == 14)) {
				// 5-6
				LeanTween.cancel(touch);
				touch.transform.position = cells[1].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[14]) && (moves == 15)) {
				// 1-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[0].transform.position;
				LeanTween.move(touch, cells[1].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[15]) && (moves == 16)) {
				// 0-1
				LeanTween.cancel(touch);
				touch.transform.position = cells[4].transform.position;
				LeanTween.move(touch, cells[0].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[16]) && (moves == 17)) {
				// 4-0
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[4].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[17]) && (moves == 18)) {
				// 5-4
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[18]) && (moves == 19)) {
				// 9-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[8].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[19]) && (moves == 20)) {
				// 8-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[12].transform.position;
				LeanTween.move(touch, cells[8].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[20]) && (moves == 21)) {
				// 12-8
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[12].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[21]) && (moves == 22)) {
				// 13-12
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[22]) && (moves == 23)) {
				// 9-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[23]) && (moves == 24)) {
				// 5-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[6].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[24]) && (moves == 25)) {
				// 6-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[6].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[25]) && (moves == 26)) {
				// 10-6
				LeanTween.cancel(touch);
				touch.transform.position = cells[14].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[26]) && (moves == 27)) {
				// 14-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[14].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[27]) && (moves == 28)) {
				// 13-14
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[28]) && (moves == 29)) {
				// 9-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[29]) && (moves == 30)) {
				// 5-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[6].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[30]) && (moves == 31)) {
				// 6-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[6].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[31]) && (moves == 32)) {
				// 10-6
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[32]) && (moves == 33)) {
				// 9-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[33]) && (moves == 34)) {
				// 13-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[14].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[34]) && (moves == 35)) {
				// 14-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[14].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[35]) && (moves == 36)) {
				// 10-14
				LeanTween.cancel(touch);
				touch.transform.position = cells[6].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[36]) && (moves == 37)) {
				// 6-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[6].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[37]) && (moves == 38)) {
				// 5-6
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[38]) && (moves == 39)) {
				// 9-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[39]) && (moves == 40)) {
				// 10-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[14].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[40]) && (moves == 41)) {
				// 14-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[14].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[41]) && (moves == 42)) {
				// 13-14
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[42]) && (moves == 43)) {
				// 9-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[43]) && (moves == 44)) {
				// 10-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[11].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[44]) && (moves == 45)) {
				// 11-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[15].transform.position;
				LeanTween.move(touch, cells[11].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[45]) && (moves == 46)) {
				// 15-11
				LeanTween.cancel(touch);
				// After the last scripted slide the pointer is hidden rather than moved.
				touch.SetActive(false);
			} else {
				// The tween is cancelled before repositioning, so the pointer stays still over the
				// reset button.
				LeanTween.cancel(touch);
				touch.transform.position = reset.transform.position;
			}
		}
	}
}
