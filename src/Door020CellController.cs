using UnityEngine;

/// <summary>
/// Drives a 4x4 sliding-tile puzzle: cells are indexed row-major (id = y * 4 + x), a tile moves
/// only into an empty neighbour, and the door opens once every cell holds its required element.
/// </summary>
public class Door020CellController : MonoBehaviour {

	public Door020Cell[] cells;
	private static int FIELD_SIZE = 4;
	private int x;
	private int y;
	private int id;
	private int q;

	private GameManager gameManager;
	public RoomController controller;
	public GameObject item16;
	public GameObject reset;
	public GameObject touch;
	public int[] a;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	/// <summary>
	/// Records the tapped tile's cell in id, x and y for the next CheckCell. Example: id 9 gives y
	/// = 9 / 4 = 2 and x = 9 - 2 * 4 = 1. If no cell holds the tile, the previous id is kept.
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

		// The returned cell is picked from the digits after the seventh character of the tile's
		// name, not from id, so tile names must end in a 1-based number or int.Parse throws.
		return cells[int.Parse(targetItem.name.Substring(7)) - 1];
	}

	/// <summary>
	/// tempX and tempY are the swipe direction; moves that would leave the 4x4 grid are dropped
	/// here.
	/// </summary>
	public void CheckCell(int tempX, int tempY) {
		if (x + tempX >= 0 && x + tempX < FIELD_SIZE && y + tempY >= 0 && y + tempY < FIELD_SIZE) {
			ExchangeItems(CoordsToId(x + tempX, y + tempY));
		}
	}

	private int CoordsToId(int x, int y) {
		return y * FIELD_SIZE + x;
	}

	/// <summary>
	/// Only moves into an empty cell. Ownership is switched at once, before the tween ends, so a
	/// second swipe sees the new layout; CheckItems runs only after the half-second move finishes.
	/// </summary>
	private void ExchangeItems(int currentCellId) {
		if (cells[currentCellId].currentElement == null) {
			// Tutorial runs before ownership changes, so it compares the cell the tile is leaving.
			Tutorial();
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			Vector3 temp = cells[currentCellId].transform.position;
			LeanTween.move(cells[id].currentElement.gameObject, temp, 0.5f).setOnComplete(() => {
				CheckItems();
			});
			cells[currentCellId].currentElement = cells[id].currentElement;
			cells[id].currentElement = null;
		}
	}

	/// <summary>
	/// The empty slot must also match, so the required element of that cell is expected to be null.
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
			// Only cells 0 to 14 are touched, since a solved board leaves cell 15 empty and would
			// throw here.
			for (int i = 0; i < 15; i++) {
				cells[i].currentElement.GetComponent<Collider>().enabled = false;
			}
			// Win sequence: the frame hides one second after the solve and the door opens one
			// second after that.
			Invoke("Delay", 1.0f);
		}
	}

	private void Delay() {
		reset.GetComponent<Door020Reset>().HideFrame();
		Invoke("OpenThisDoor", 1.0f);
	}

	/// <summary>
	/// LastOpenedRoomID only ever grows, so solving this room again never lowers progress set by a
	/// later room.
	/// </summary>
	private void OpenThisDoor() {
		controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 21) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 21);
		}
		PlayerPrefs.SetInt("Room021State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}

	/// <summary>
	/// Restarts the hint at its first step (cell 12 to 8) only while the tutorial panel sits at
	/// local x 0.
	/// </summary>
	public void Reset() {
		for (int i = 0; i < 16; i++) {
			cells[i].Restart();
		}
		if (controller.tutorialAnimator.transform.localPosition.x == 0) {
			LeanTween.cancel(touch);
			touch.transform.position = cells[12].transform.position;
			LeanTween.move(touch, cells[8].transform.position, 1.0f).setLoopClamp();
			q = 0;
		}
	}

	/// <summary>
	/// Advances the hint pointer one scripted move per slide. q counts the moves made and a holds
	/// the expected source cell per step, so a needs at least 46 entries. The first move off script
	/// parks the pointer on the reset button, and later steps then never match until Reset sets q
	/// back to 0.
	/// </summary>
	public void Tutorial() {
		if (controller.tutorialAnimator.transform.localPosition.x == 0) {
			q++;
			// Each branch comment gives the from-to cells of the move the pointer now shows.
			if ((id == a[0]) && (q == 1)) {
				// 12-8
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[12].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[1]) && (q == 2)) {
				// 13-12
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[2]) && (q == 3)) {
				// 9-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[3]) && (q == 4)) {
				// 5-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[1].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[4]) && (q == 5)) {
				// 1-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[0].transform.position;
				LeanTween.move(touch, cells[1].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[5]) && (q == 6)) {
				// 0-1
				LeanTween.cancel(touch);
				touch.transform.position = cells[4].transform.position;
				LeanTween.move(touch, cells[0].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[6]) && (q == 7)) {
				// 4-0
				LeanTween.cancel(touch);
				touch.transform.position = cells[8].transform.position;
				LeanTween.move(touch, cells[4].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[7]) && (q == 8)) {
				// 8-4
				LeanTween.cancel(touch);
				touch.transform.position = cells[12].transform.position;
				LeanTween.move(touch, cells[8].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[8]) && (q == 9)) {
				// 12-8
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[12].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[9]) && (q == 10)) {
				// 13-12
				LeanTween.cancel(touch);
				touch.transform.position = cells[14].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[10]) && (q == 11)) {
				// 14-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[14].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[11]) && (q == 12)) {
				// 10-14
				LeanTween.cancel(touch);
				touch.transform.position = cells[6].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[12]) && (q == 13)) {
				// 6-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[6].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[13]) && (q == 14)) {
				// 5-6
				LeanTween.cancel(touch);
				touch.transform.position = cells[1].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[14]) && (q == 15)) {
				// 1-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[0].transform.position;
				LeanTween.move(touch, cells[1].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[15]) && (q == 16)) {
				// 0-1
				LeanTween.cancel(touch);
				touch.transform.position = cells[4].transform.position;
				LeanTween.move(touch, cells[0].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[16]) && (q == 17)) {
				// 4-0
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[4].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[17]) && (q == 18)) {
				// 5-4
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[18]) && (q == 19)) {
				// 9-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[8].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[19]) && (q == 20)) {
				// 8-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[12].transform.position;
				LeanTween.move(touch, cells[8].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[20]) && (q == 21)) {
				// 12-8
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[12].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[21]) && (q == 22)) {
				// 13-12
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[22]) && (q == 23)) {
				// 9-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[23]) && (q == 24)) {
				// 5-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[6].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[24]) && (q == 25)) {
				// 6-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[6].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[25]) && (q == 26)) {
				// 10-6
				LeanTween.cancel(touch);
				touch.transform.position = cells[14].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[26]) && (q == 27)) {
				// 14-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[14].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[27]) && (q == 28)) {
				// 13-14
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[28]) && (q == 29)) {
				// 9-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[29]) && (q == 30)) {
				// 5-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[6].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[30]) && (q == 31)) {
				// 6-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[6].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[31]) && (q == 32)) {
				// 10-6
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[32]) && (q == 33)) {
				// 9-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[33]) && (q == 34)) {
				// 13-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[14].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[34]) && (q == 35)) {
				// 14-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[14].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[35]) && (q == 36)) {
				// 10-14
				LeanTween.cancel(touch);
				touch.transform.position = cells[6].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[36]) && (q == 37)) {
				// 6-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[5].transform.position;
				LeanTween.move(touch, cells[6].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[37]) && (q == 38)) {
				// 5-6
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[5].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[38]) && (q == 39)) {
				// 9-5
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[39]) && (q == 40)) {
				// 10-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[14].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[40]) && (q == 41)) {
				// 14-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[13].transform.position;
				LeanTween.move(touch, cells[14].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[41]) && (q == 42)) {
				// 13-14
				LeanTween.cancel(touch);
				touch.transform.position = cells[9].transform.position;
				LeanTween.move(touch, cells[13].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[42]) && (q == 43)) {
				// 9-13
				LeanTween.cancel(touch);
				touch.transform.position = cells[10].transform.position;
				LeanTween.move(touch, cells[9].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[43]) && (q == 44)) {
				// 10-9
				LeanTween.cancel(touch);
				touch.transform.position = cells[11].transform.position;
				LeanTween.move(touch, cells[10].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[44]) && (q == 45)) {
				// 11-10
				LeanTween.cancel(touch);
				touch.transform.position = cells[15].transform.position;
				LeanTween.move(touch, cells[11].transform.position, 1.0f).setLoopClamp();
			} else if ((id == a[45]) && (q == 46)) {
				// 15-11
				LeanTween.cancel(touch);
				touch.SetActive(false);
			} else {
				LeanTween.cancel(touch);
				touch.transform.position = reset.transform.position;
			}
		}
	}
}
