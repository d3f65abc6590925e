/*
 * Keeps the element held at Start so Restart can put it back.
 */
using UnityEngine;

public class Door020Cell : MonoBehaviour {

	public Door020Item requiredElement;
	public Door020Item currentElement;
	public Door020Item startElement;

	void Start () {
		startElement = currentElement;
	}

	public void Restart() {
		currentElement = startElement;
	}
}
