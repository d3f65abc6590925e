/*
 * While the door state is 0, clicking a cover with the item named in itemName active uses up that
 * item and shows showItem. The object name "WallCover" picks a blow sound and hint state 9. Any
 * other name gets a touch sound and asks Door028Tutorial for the hint after the fade.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №28 - кость и стена
/// </summary>
public class Door028Cover : MonoBehaviour {
	public GameObject showItem;
	private GameManager gameManager;
	public string itemName;
	public RoomController controller;
	public Door028Tutorial tutorialController;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Удаление закрывающего предмета
	/// </summary>
	public void ClickCover(){
		if(gameManager.GetDoorState() == 0){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			// itemName is set on each object, so one script serves covers that need different
			// items.
			if(item != null && item.name.Equals(itemName)){
				controller.tutorialAnimator.SetInteger("State",0);
				if(name.Equals("WallCover")){
					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
				} else {
					AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				}
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				showItem.SetActive(true);
				LeanTween.alpha(gameObject,1.0f,0.5f);
				LeanTween.alpha(showItem,1.0f,0.5f).setOnComplete(() => {
					if(name.Equals("WallCover")){
						controller.tutorialAnimator.SetInteger("State",9);
					} else {
						tutorialController.Tutorial();
					}
				});
				// The collider goes off at once while the fades go on, so the same cover cannot
				// use up a second item.
				GetComponent<Collider>().enabled = false;
				enabled = false;
			}
		}
	}
}
