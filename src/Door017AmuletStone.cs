/*
 * Breaks the amulet stone once: a click while the door state is 0 and "StoneItem" is the active
 * inventory item removes that item, plays a sound, shows the particles, swaps to the cracked
 * sprite and reveals the part.
 */
using UnityEngine;

public class Door017AmuletStone : MonoBehaviour {

	private GameManager gameManager;
	public RoomController controller;
	public GameObject particles;
	public GameObject part;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void HitAmuletStone() {
		if (gameManager.GetDoorState() == 0) {
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			// With no active item, or any other item, the click changes nothing and the item stays
			// in its cell.
			if (item != null && item.name.Equals("StoneItem")) {
				// Проигрываем звук
				AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
				// Удаляем выбранный предмет из ячейки
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// Выводим партикл
				particles.SetActive(true);
				// Меняем спрайт
				gameObject.GetComponent<tk2dSprite>().SetSprite("Cracked_stone");
				// Активируем часть
				part.SetActive(true);
				// Выключаем коллайдер
				GetComponent<Collider>().enabled = false;
				// Выключаем скрипт
				this.enabled = false;
			}
		}
	}
}
