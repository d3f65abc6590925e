/*
 * While the door state is 0, clicking with "Torch" active uses up the torch and fades the object
 * in. It then starts the flame particles and the ignite sound. Half a second later, Delay makes
 * the object's own PickedItem pick itself up and sets its hint states from its cell.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №28 - огонь
/// </summary>
public class Door028Flame : MonoBehaviour {
	private GameManager gameManager;
	public ParticleSystem flame;
	public RoomController controller;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Клик на огонь
	/// </summary>
	public void ClickFlame(){
		if(gameManager.GetDoorState() == 0){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.name.Equals("Torch")){
				controller.tutorialAnimator.SetInteger("State",0);
				GetComponent<Collider>().enabled = false;
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				LeanTween.alpha(gameObject,1.0f,0.5f).setOnComplete(() => {
					flame.Play();
					AudioSource.PlayClipAtPoint(gameManager.fireIgnite, Vector3.zero);
					Invoke("Delay",0.5f);
				});
				// The PickedItem is turned on here, before Delay uses it 0.5 s after the fade
				// ends.
				gameObject.GetComponent<PickedItem>().enabled = true;
				enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Задержка
	/// </summary>
	private void Delay(){
		gameObject.GetComponent<PickedItem>().Click();
		// GetCurrentCelId is read after Click, so the deselect state and the hint use the cell id
		// from that moment.
		gameObject.GetComponent<PickedItem>().stateOnDeselect = gameObject.GetComponent<PickedItem>().GetCurrentCelId(gameObject.GetComponent<PickedItem>().currentCell);
		gameObject.GetComponent<PickedItem>().stateOnSelect = 5;
		controller.tutorialAnimator.SetInteger("State",gameObject.GetComponent<PickedItem>().GetCurrentCelId(gameObject.GetComponent<PickedItem>().currentCell));
	}
}
