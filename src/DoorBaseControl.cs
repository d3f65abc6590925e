/*
 * Fades a door sprite and its direct children out or back in with a sound, and tells the
 * GameManager the door opened or closed.
 */
using UnityEngine;

/// <summary>
/// Описывает необходимые действия для запуска комнаты
/// </summary>

public class DoorBaseControl : MonoBehaviour {

	public event System.Action OnDoorOpened;	//Событие открытия двери
	
	private GameManager gameManager;
	
	private void Start(){gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();}
	
	public void OpenDoor()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndMachineOpen, Vector3.zero);
		// Children fade in 0.5 seconds and the parent in 1 second, and each is deactivated when
		// its fade ends.
		LeanTween.alpha(gameObject, 0, 1f).setOnComplete(()=>{gameObject.SetActive(false);});
        foreach (Transform child in transform)
        {
			LeanTween.alpha(child.gameObject, 0, 0.5f).setOnComplete(()=>{child.gameObject.SetActive(false);});
        }
		
		// Called right away, not when the fade finishes.
		gameManager.CallOnDoorOpened();
	}
	
	public void CloseDoor()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndMachineOpen, Vector3.zero);
		// Children are switched back on before the parent fades in.
		foreach (Transform child in transform) child.gameObject.SetActive(true);
		LeanTween.alpha(gameObject, 1, 1f).setOnComplete(()=>{gameObject.SetActive(true);});
		
		gameManager.CallOnDoorClosed();
	}
}
