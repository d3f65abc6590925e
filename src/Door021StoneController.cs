/*
 * Opens the door once all four gems are placed: each arriving gem calls CheckGems, which always
 * steps the tutorial. When gems 0 to 3 are all used, half a second later it whitens their sprites,
 * opens the door and saves progress.
 */
using UnityEngine;

public class Door021StoneController : MonoBehaviour {
	public Door021Gem[] gems;

	private GameManager gameManager;
	public RoomController controller;

	public Door021Tutorial tutorialController;

	void Start() {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CheckGems() {
		if (gems[0].isUsed && gems[1].isUsed && gems[2].isUsed && gems[3].isUsed) {
			Invoke("Delay", 0.5f);
		}
		tutorialController.Tutorial();
	}

	private void Delay() {
		foreach (Door021Gem item in gems) {
			item.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f);
		}
		OpenThisDoor();
	}

	private void OpenThisDoor() {
		controller.OpenDoor();
		// Raises the saved last-opened room to 22 without ever lowering it.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 22) {
			PlayerPrefs.SetInt("LastOpenedRoomID", 22);
		}
		PlayerPrefs.SetInt("Room022State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}
}
