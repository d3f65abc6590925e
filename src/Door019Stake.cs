using UnityEngine;

/// <summary>
/// The hook must be attached first; only then does the red ribbon finish the stake.
/// </summary>
public class Door019Stake : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject stakeItem;
	public GameObject stakeAndHook;
	public Door019Tutorial tutorialController;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void ClickStake() {
		if (gameManager.GetDoorState() == 0) {
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			// Если не равно null и это предмет Крюк
			if (item != null && item.name.Equals("HookItem")) {
				// Проигрываем звук
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				// Удаляем выбранный предмет из ячейки
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// Включаем стержень и крюк
				stakeAndHook.SetActive(true);
			}
			// Иначе Если не равно null и это предмет Ленточка красная и стержень и крюк левый
			else if (item != null && item.name.Equals("RedRibbonItem") && stakeAndHook.activeSelf) {
				// Проигрываем звук
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				// Удаляем выбранный предмет из ячейки
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// Включаем левый стержень
				stakeItem.SetActive(true);
				// Выключаем текущий объект
				gameObject.SetActive(false);
			}
			// The tutorial update runs for any click while door state is 0, even with no item or
			// the wrong one.
			Invoke("Delay", 0.1f);
		}
	}

	private void Delay() {
		tutorialController.Tutorial();
	}
}
