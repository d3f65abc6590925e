/*
 * Stops this object's particle system when its release handler is called.
 */
using UnityEngine;

public class Door005Tourch : MonoBehaviour
{	
	public void OnRelease(){
		GetComponent<ParticleSystem> ().Stop ();
	}
}
