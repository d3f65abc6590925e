using UnityEngine;

/// <summary>
/// Отображение состояния кости
/// </summary>
public class Door026Tutorial : MonoBehaviour {
	/// <summary>
	/// Starts at 1 and each completed pattern advances it by one; it is used directly as the
	/// tutorial state.
	/// </summary>
	private int tutorialState = 1;
	
	/// <summary>
	/// Увеличить счетчик
	/// </summary>
	public int IncreaseState(){
		tutorialState ++;
		return tutorialState;
	}
	
	/// <summary>
	/// Получить текущий счетчик
	/// </summary>
	public int GetState(){
		return tutorialState;
	}
}
