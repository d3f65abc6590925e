using UnityEngine;

/// <summary>
/// Takes one amulet part. After 0.5 s it flies into the amulet, and the parts controller is asked
/// about the total.
/// </summary>
public class Door017Part : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject item;
	public GameObject amuletPart;
	public GameObject amulet;
	public Door017PartsController partsController;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TakePart() {
		//Проигрываем звук
		AudioSource.PlayClipAtPoint(gameManager.sndRustle, Vector3.zero);
		// Delay runs even though the script is disabled just after, because Invoke does not depend
		// on the component being enabled.
		Invoke("Delay", 0.5f);
		// Выключаем коллайдер
		GetComponent<Collider>().enabled = false;
		// Выключаем скрипт
		this.enabled = false;
		controller.tutorialAnimator.SetInteger("State", 0);
	}

	private void Delay() {
		//Проигрываем звук
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		// Двигаем загадочный предмет в амулет
		LeanTween.move(item, amulet.transform.position, 0.5f).setOnComplete(() =>{
			// Выключаем загадочный предмет
			item.SetActive(false);
			// Включаем часть амулета
			amuletPart.SetActive(true);
			// Проверяем есть ли другие части в наличии
			partsController.CheckParts();
		});
		// Starts the fade 0.3 s into the 0.5 s move, so the item is gone as the move finishes.
		Invoke("Alpha", 0.3f);
	}

	private void Alpha() {
		// Делаем загадочный предмет не видимым
		LeanTween.alpha(item, 0, 0.2f);
	}
}
