/*
 * Makes a fruit clickable. A click plays a sound, passes this fruit's value string to the lotus
 * controller and flashes a glow: the alpha rises to 1 over 0.3 s, holds for 0.3 s, then fades to 0
 * over 0.1 s.
 */
using UnityEngine;

public class Door024Fruit : MonoBehaviour
{
	public string value;
	public Door024Lotus lotusController;
	GameManager gameManager;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void Click()
	{
		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		lotusController.PutValue (value);
		GlowOn ();
	}

	public void GlowOn()
	{
		LeanTween.alpha (gameObject, 1f, 0.3f).setOnComplete (() => {
			// Invoke finds GlowOff by its string name, so renaming that method silently stops the
			// fade-out.
			Invoke ("GlowOff", 0.3f);
		});
	}

	public void GlowOff()
	{
		LeanTween.alpha (gameObject, 0f, 0.1f);
	}
}
