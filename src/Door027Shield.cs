using UnityEngine;

/// <summary>
/// Класс дверей №27 - щит
/// </summary>
public class Door027Shield : MonoBehaviour {
	public Door027Item[] items;
	public GameObject key;
	private GameManager gameManager;
	public RoomController controller;
	public Door027Tutorial tutorialController;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Проверка закинутых предметов
	/// </summary>
	public void CheckItems(){
		// The hint clears now and the check runs 0.5 s later, after the item move has settled.
		controller.tutorialAnimator.SetInteger("State",0);
		Invoke("Delay",0.5f);
	}
	
	/// <summary>
	/// Задержка анимации
	/// </summary>
	public void Delay(){
		// Once the first three items are placed the shield slides aside and the key becomes
		// clickable only after the slide ends.
		if(items[0].isUsed && items[1].isUsed && items[2].isUsed){
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocalX(gameObject,3.0f,0.5f).setOnComplete(() => {
				key.GetComponent<Collider>().enabled = true;
			});
		}
		tutorialController.Tutorial();
	}
}
