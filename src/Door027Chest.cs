using UnityEngine;

/// <summary>
/// Класс дверей №27 - сундук с гранями
/// </summary>
public class Door027Chest : MonoBehaviour {
	public GameObject eye;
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
	/// Открыть сундук
	/// </summary>
	public void OpenChest(){
		// The hint is updated first so it reflects the items already placed.
		tutorialController.Tutorial();
		AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
		eye.SetActive(true);
		LeanTween.alpha(gameObject,1.0f,0.5f);
		LeanTween.alpha(eye,1.0f,0.5f);
		// The chest component is disabled once it opens.
		enabled = false;
	}
}
