using UnityEngine;

/// <summary>
/// One-time click on the crow: plays the sound, updates the butterfly tutorial, then clicks the
/// linked item as if the player had.
/// </summary>
public class Door015Crow : MonoBehaviour {

	public PickedItem item; // Предмет
	public Door015ButterflyController butController;

	private GameManager gameManager;


	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	// Клик по ворону
	public void ClickCrow() {
		// Звук
		AudioSource.PlayClipAtPoint(gameManager.sndCrow, Vector3.zero);
		// Обучение
		butController.Tutorial();
		// Имитация клика по предмету в ячейке
		item.Click();
		// Выключаем коллайдер и скрипт
		GetComponent<Collider>().enabled = false;
		// Turning the collider off as well as the script keeps the click from firing again.
		this.enabled = false;
	}
}
