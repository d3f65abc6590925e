using UnityEngine;

/// <summary>
/// Хранит в себе по одной ссылке на загадачный объект (куда ему встать) и текущий объект (какой объект на него сейчас встал)
/// </summary>

public class Door040Cell : MonoBehaviour {

	public Door040Item requiredElement;	//загадачный объект, который должен на нас встать для открытия замка
	public Door040Item currentElement;	//текущий объект, который стоит на объекте (может быть null)
	public Door040Item startElement;
	
	/// <summary>
	/// Remembers the starting occupant so Restart can put it back. Restart changes only the
	/// reference and moves no object.
	/// </summary>
	private void Start(){startElement = currentElement;}
	
	public void Restart(){currentElement = startElement;}
}
