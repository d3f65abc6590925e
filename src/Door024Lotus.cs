/*
 * A memory puzzle in which the lotus shows a sequence of fruit and the player must repeat it.
 * ClickLotus fades fruit 0 to 5 in and out one after another, then Delay flashes 0, 4 and 2, and
 * only then turns the lotus and dark-fruit colliders back on. PutValue checks the entered
 * characters against validValue as they arrive; a wrong entry makes DontRight glow the fruit, and
 * one second later DelayGlow replays the sequence. A full match hides the lotus and reveals the
 * key. OpenThisDoor then takes an active "Key" item to open the door and record progress in
 * PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №24
/// </summary>
public class Door024Lotus : MonoBehaviour {
	public GameObject[] fruit;
	public GameObject[] darckFruit;
	public string validValue;
	public string currentValue;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject lotusOpen;
	public GameObject key;					//ключ
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		// Input starts empty, so the first PutValue checks a one-character prefix.
		currentValue = string.Empty;
		// Start needs an object tagged "GameManager" that carries a GameManager component, or the
		// lookup throws.
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Клик на цветок
	/// </summary>
	public void ClickLotus(){
		// Input is switched off for the whole demonstration, so nothing can be entered while it
		// plays.
		foreach(GameObject i in darckFruit){
			i.GetComponent<Collider>().enabled = false;
		}
		GetComponent<Collider>().enabled = false;
		// Any partly entered sequence is dropped whenever the sequence replays.
		currentValue = string.Empty;
		// Each step fades in over 0.3 s and out over 0.5 s, so six fruit take 6 × 0.8 = 4.8 s
		// before Delay runs. The fruit array needs at least six entries.
		LeanTween.alpha(fruit[0], 1.0f, 0.3f).setOnComplete(() => {
			LeanTween.alpha(fruit[0], 0.0f, 0.5f).setOnComplete(() => {
				LeanTween.alpha(fruit[1], 1.0f, 0.3f).setOnComplete(() => {
					LeanTween.alpha(fruit[1], 0.0f, 0.5f).setOnComplete(() => {
						LeanTween.alpha(fruit[2], 1.0f, 0.3f).setOnComplete(() => {
							LeanTween.alpha(fruit[2], 0.0f, 0.5f).setOnComplete(() => {
								LeanTween.alpha(fruit[3], 1.0f, 0.3f).setOnComplete(() => {
									LeanTween.alpha(fruit[3], 0.0f, 0.5f).setOnComplete(() => {
										LeanTween.alpha(fruit[4], 1.0f, 0.3f).setOnComplete(() => {
											LeanTween.alpha(fruit[4], 0.0f, 0.5f).setOnComplete(() => {
												LeanTween.alpha(fruit[5], 1.0f, 0.3f).setOnComplete(() => {
													LeanTween.alpha(fruit[5], 0.0f, 0.5f).setOnComplete(() => {
														Delay();
													});
												});
											});
										});
									});
								});
							});
						});
					});
				});
			});
		});
	}
	
	/// <summary>
	/// Вторая часть анимации
	/// </summary>
	private void Delay(){
		// This second phase is 3 × (0.3 + 0.3) = 1.8 s. Input comes back only in its last
		// callback.
		LeanTween.alpha(fruit[0], 1.0f, 0.3f).setOnComplete(() => {
			LeanTween.alpha(fruit[0], 0.0f, 0.3f).setOnComplete(() => {
				LeanTween.alpha(fruit[4], 1.0f, 0.3f).setOnComplete(() => {
					LeanTween.alpha(fruit[4], 0.0f, 0.3f).setOnComplete(() => {
						LeanTween.alpha(fruit[2], 1.0f, 0.3f).setOnComplete(() => {
							LeanTween.alpha(fruit[2], 0.0f, 0.3f).setOnComplete(() => {
								GetComponent<Collider>().enabled = true;
								foreach(GameObject i in darckFruit){
									i.GetComponent<Collider>().enabled = true;
								}
							});
						});
					});
				});
			});
		});
	}
	
	/// <summary>
	/// Ввод значения
	/// </summary>
	public void PutValue(string value){
		currentValue = currentValue + value;
		// The length test runs before Substring, so Substring never asks for more characters than
		// validValue has.
		if(currentValue.Length > validValue.Length){
			currentValue = string.Empty;
			DontRight();
		} else if(!validValue.Substring(0,currentValue.Length).Equals(currentValue)){
			currentValue = string.Empty;
			DontRight();
		} else if(validValue.Equals(currentValue)){
			controller.tutorialAnimator.SetInteger("State",7);
			AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
			GetComponent<Collider>().enabled = false;
			LeanTween.alpha(gameObject, 0.0f, 0.5f);
			LeanTween.alpha(lotusOpen, 1.0f, 0.5f);
			LeanTween.alpha(key, 1.0f, 0.5f).setOnComplete(() => {
				key.GetComponent<Collider>().enabled = true;
			});
			foreach(GameObject i in darckFruit){
				i.GetComponent<Collider>().enabled = false;
			}
		}
		// The hint shows the next expected character, which int.Parse reads as a tutorial state,
		// so validValue must be all digits. After a reset the input is empty and the hint goes
		// back to the first digit. After a full match the lengths are equal, so this step is
		// skipped.
		if(currentValue.Length < validValue.Length){
			controller.tutorialAnimator.SetInteger("State",int.Parse(validValue.Substring(currentValue.Length,1)));
		}
	}
	
	/// <summary>
	/// Неправильный ввод
	/// </summary>
	private void DontRight(){
		// The lotus waits for the replay too, so a tap cannot start a second demonstration.
		GetComponent<Collider>().enabled = false;
		foreach(GameObject i in darckFruit){
			i.GetComponent<Collider>().enabled = false;
		}
		foreach(GameObject i in fruit){
			// Running flash tweens are cancelled so they cannot fade the fruit while the error
			// glow is showing.
			LeanTween.cancel(i);
			i.GetComponent<Door024Fruit>().GlowOn();
		}
		AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
		// Invoke finds the method by its name string, so renaming DelayGlow breaks this call.
		Invoke("DelayGlow",1.0f);
	}
	
	/// <summary>
	/// Отключение выделяющей частицы
	/// </summary>
	private void DelayGlow(){
		foreach(GameObject i in fruit){
			i.GetComponent<Door024Fruit>().GlowOff();
		}
		foreach(GameObject i in darckFruit){
			i.GetComponent<Collider>().enabled = true;
		}
		// The glow is cleared first, and then the whole demonstration plays again from the start.
		ClickLotus();
	}
	
	/// <summary>
	/// Открытие двери
	/// </summary>
	public void OpenThisDoor(){
		// The door only responds while GetDoorState returns 0.
		if(gameManager.GetDoorState() == 0){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.name.Equals("Key")){
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.OpenDoor();
				// LastOpenedRoomID, which defaults to 1, is only ever raised, so opening an
				// earlier door never lowers it.
				if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<25){
					PlayerPrefs.SetInt("LastOpenedRoomID",25);
				}
				PlayerPrefs.SetInt("Room025State",1);
				PlayerPrefs.Save();
				enabled = false;
			}
		}
	}
}
