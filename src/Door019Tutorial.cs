using UnityEngine;

/// <summary>
/// Sets tutorial frames and the frames held on the hook and ribbon items. The hook comes first if
/// it exists; otherwise the ribbon.
/// </summary>
public class Door019Tutorial : MonoBehaviour {

	public PickedItem hook;
	public PickedItem ribbon;
	public RoomController controller;

	/// <summary>
	/// Frames for picked-up items come from their inventory cell ID, so the arrow points at the
	/// cell actually used.
	/// </summary>
	public void Tutorial() {
		// Если это предмет крюк
		if (hook != null) {
			// Если не достали
			if (hook.currentState == 0) {
				// Выставили 4й кадр обучения
				controller.tutorialAnimator.SetInteger("State", 3);
				// При необходимости достать ленточку выводим 2 й кадр обучения
				ribbon.stateOnDeselect = 3;
				// При необходимости достать ленточку выводим 2 й кадр обучения
				ribbon.stateOnSelect = 1;

			}
			// Если достали предмет, но не использовали
			else if (hook.currentState == 1 || hook.currentState == 2) {
				// Выставили 4й кадр обучения
				controller.tutorialAnimator.SetInteger("State", hook.GetCurrentCelId(hook.currentCell));
				// При необходимости использовать, выводим 5й кадр
				hook.stateOnDeselect = hook.GetCurrentCelId(hook.currentCell);
				// При необходимости использовать выводим 5й кадр
				hook.stateOnSelect = 4;
				// При необходимости достать ленточку выводим 5й кадр
				ribbon.stateOnPickup = hook.GetCurrentCelId(hook.currentCell);
				// При пустом клике выводим 5й кадр
				ribbon.stateOnDeselect = hook.GetCurrentCelId(hook.currentCell);
				// При выборе предмета выводим первый кадр
				ribbon.stateOnSelect = ribbon.GetCurrentCelId(ribbon.currentCell);
			}

		} else if (ribbon != null) {
			// Если не достали
			if (ribbon.currentState == 0) {
				// Выставили 4й кадр обучения
				controller.tutorialAnimator.SetInteger("State", 5);

			}
			// Если достали предмет, но не использовали
			else if (ribbon.currentState == 1 || ribbon.currentState == 2) {
				// Выставили 4й кадр обучения
				controller.tutorialAnimator.SetInteger("State", ribbon.GetCurrentCelId(ribbon.currentCell));
				// При необходимости использовать, выводим 5й кадр
				ribbon.stateOnDeselect = ribbon.GetCurrentCelId(ribbon.currentCell);
				// При необходимости использовать выводим 5й кадр
				ribbon.stateOnSelect = 4;
			}
		}
	}
}
