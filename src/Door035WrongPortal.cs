/*
 * Trap trigger that sends the entering object's Door035Ball back to its start position.
 */
using UnityEngine;

public class Door035WrongPortal : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other){
		other.GetComponent<Door035Ball>().MoveToStartPos();
	}
}
