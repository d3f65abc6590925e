using UnityEngine;

/// <summary>
/// One sliding code lock. ShowLock slides it to x = 0 and enables its digits; HideLock slides it
/// back to toPos.
/// </summary>
public class Door018Lock : MonoBehaviour {

	public Door018LockController lockController;
	public int toPos;
	public GameObject[] numbers;
	public GameObject[] locks;
	private GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}


	/// <summary>
	/// Works only while no lock is shown. All colliders stay off during the 1 s slide so no second
	/// tap can start another move.
	/// </summary>
	public void ShowLock() {
		// Если дверь закрыта
		if (lockController.isShow == false) {
			// Убираем стрелку
			controller.tutorialAnimator.SetInteger("State", 0);
			// Звук
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			// Выключаем коллайдеры замка
			foreach (GameObject lo in locks) {
				lo.GetComponent<Collider>().enabled = false;
			}
			// Выключаем коллайдеры цифр
			foreach (GameObject nu in numbers) {
				nu.GetComponent<Collider>().enabled = false;
			}
			// Выключаем текущий коллайдер
			GetComponent<Collider>().enabled = false;
			// Двигаем
			LeanTween.moveLocalX(gameObject, 0, 1f).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() =>{
				// Включаем стрелку
				controller.tutorialAnimator.SetInteger("State", 4);
				// Включаем текущий коллайдер
				GetComponent<Collider>().enabled = true;
				// Открываем дверь
				lockController.isShow = true;
				// Включаем коллайдеры цифр
				foreach (GameObject nu in numbers) {
					nu.GetComponent<Collider>().enabled = true;
				}
			});
		}
	}

	/// <summary>
	/// Digits stay disabled once hidden. The other locks' colliders come back only after the slide
	/// ends, and only while the code is unsolved.
	/// </summary>
	public void HideLock() {
		// Если дверь открыта
		if (lockController.isShow) {
			// Убираем стрелку
			controller.tutorialAnimator.SetInteger("State", 0);
			// Звук
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			// Выключаем текущий коллайдер
			GetComponent<Collider>().enabled = false;
			// Выключаем коллайдеры цифр
			foreach (GameObject nu in numbers) {
				nu.GetComponent<Collider>().enabled = false;
			}
			// Двигаем
			LeanTween.moveLocalX(gameObject, toPos, 1f).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() =>{
				// The arrow frame after hiding depends on the GameObject name; renaming LeftLock
				// changes which arrow is shown.
				if (gameObject.name.Equals("LeftLock")) {
					// Включаем стрелку
					controller.tutorialAnimator.SetInteger("State", 2);
				} else {
					// Включаем стрелку
					controller.tutorialAnimator.SetInteger("State", 1);
				}
				// Закрываем дверь
				lockController.isShow = false;
				// Включаем коллайдеры замка
				foreach (GameObject lo in locks) {
					lo.GetComponent<Collider>().enabled = lockController.enabled;
				}
			});
		}
	}
}
