/*
 * At Start, the sphere drops to local y -0.45 over one second. Striking it with the Hummer
 * consumes the hammer, shows the broken sprite and enables the key's PickedItem component.
 */
using System;
using UnityEngine;

public class Door009Sphere : MonoBehaviour
{	
	private GameManager gameManager;
	public GameObject key;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		LeanTween.moveLocalY(gameObject, -0.45f, 1f);
	}

	public void CrashSphere(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem (); 

			if (item != null && item.name.Equals ("Hummer")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true); 
				AudioSource.PlayClipAtPoint (gameManager.sndGlass, Vector3.zero);
				gameObject.GetComponent<tk2dSprite> ().SetSprite ("Broken_sphere");
				key.GetComponent<PickedItem> ().enabled = true;
			}
		}
	}
}
