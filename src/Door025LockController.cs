/*
 * A three-digit combination lock. ShowLock slides the lock into view at local Y 0 and updates the
 * hints. Door025Number calls CheckCode after every digit change, and CheckCode reads the three
 * digit values. When all three are correct, the lock slides up to Y 6, the digits lock, and
 * OpenThisDoor records progress for room 26.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №25
/// </summary>
public class Door025LockController : MonoBehaviour {
	public RoomController controller;
	private GameManager gameManager;
	public Door025Number[] numbers;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Показать замок
	/// </summary>
	public void ShowLock(){
		controller.tutorialAnimator.SetInteger("State",0);
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		LeanTween.moveLocalY(gameObject,0.0f,1.0f).setOnComplete(() => {
			controller.tutorialAnimator.SetInteger("State",2);
		});
	}
	
	/// <summary>
	/// Проверка кода
	/// </summary>
	public void CheckCode(){
		// Hint states: if the first digit is wrong the state is 2, if only the first digit is
		// right it is 3, and if the first two are right it is 4. A correct first digit followed by
		// a wrong second digit leaves the state at 3.
		if(numbers[0].switcher == 4){
			controller.tutorialAnimator.SetInteger("State",3);
			if(numbers[1].switcher == 7){
				controller.tutorialAnimator.SetInteger("State",4);
				if(numbers[2].switcher == 6){
					controller.tutorialAnimator.SetInteger("State",0);
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
					LeanTween.moveLocalY(gameObject,6.0f,1.0f).setOnComplete(() => {
						OpenThisDoor();
					});
					// The digit colliders are turned off so the code cannot be changed while the
					// lock slides away.
					foreach(Door025Number d in numbers){
						d.GetComponent<Collider>().enabled = false;
					}
				}
			}
		} else {
			controller.tutorialAnimator.SetInteger("State",2);
		}
	}
	
	/// <summary>
	/// Открытие начала
	/// </summary>
	private void OpenThisDoor(){
		controller.OpenDoor();
		// The saved room ID is only raised, never lowered.
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<26){
			PlayerPrefs.SetInt("LastOpenedRoomID",26);
		}
		PlayerPrefs.SetInt("Room026State",1);
		PlayerPrefs.Save();
		enabled = false;
	}
}
