using UnityEngine;

/// <summary>
/// Точки для верхних дверей 26
/// </summary>
public class Door026Point : MonoBehaviour {
	public Door026Point[] connectionPoints;
	public int tempCounter;
	public int counter;
	public bool isActive;
	public GameObject pic;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		// Each point starts with counter visits available.
		ClearCounter();
	}
	
	/// <summary>
	/// Сброс текущего счетчика
	/// </summary>
	public void ClearCounter(){
		tempCounter = counter;
	}
}
