/*
 * Drives one wheel of a lock made of four sliding woods. Each RotateWheelN method locks every
 * wheel's collider, plays a click and toggles a fixed subset of woods chosen by switcher. It then
 * turns this wheel to an absolute Z angle and advances switcher through 0, 1, 2, 3 and back to 0.
 * When the 0.5 s rotation ends, WheelsCollider unlocks the wheels and asks the wood controller to
 * check whether all woods are open. A wood toggled an even number of times ends where it started.
 * Setting isOpen to false before MoveWood forces that wood open, whatever its previous state.
 */
using UnityEngine;

public class Door023Wheel : MonoBehaviour
{
	/// <summary>
	/// This is the position in the four-step cycle, from 0 to 3. It is shared by all six
	/// RotateWheel methods on this component, and the wood controller also reads it for tutorial
	/// hints.
	/// </summary>
	public int switcher = 0;
	/// <summary>
	/// These are the colliders of every wheel in the puzzle, so one moving wheel blocks input on
	/// all of them.
	/// </summary>
	public GameObject[] wheels;
	/// <summary>
	/// Every method indexes woods 0 to 3, so the array needs at least four entries.
	/// </summary>
	public Door023Wood[] woods;
	public Door023WoodController woodController;
	GameManager gameManager;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	void RotateWheel0()
	{
		// Disabling input until the tween callback fires prevents a second press from starting
		// another rotation and wood toggle mid-animation.
		foreach (var item in wheels) {
			item.GetComponent<Collider>().enabled = false;	
		}

		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);

		// In this method, switcher 0 toggles woods 0 and 1; 1 toggles 0 and 2; 2 toggles 1, 2 and
		// 3; and 3 toggles 1 and 3.
		switch(switcher)
		{
		case 0:
			woods[0].MoveWood();
			woods[1].MoveWood();

			// The target angles run 0, 270, 180 and 90 for switcher 0 to 3, so each press steps
			// the wheel 90 degrees back and four presses complete a turn.
			LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(() =>
			                                                     {
				WheelsCollider ();
			});
			// switcher advances right away, before the rotation finishes, so Check later sees the
			// already-updated value.
			switcher++;
			break;
		case 1:
			woods[0].MoveWood();
			woods[2].MoveWood();

			LeanTween.rotateZ(gameObject, 270, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 2:
			woods[1].MoveWood();
			woods[2].MoveWood();
			woods[3].MoveWood();

			LeanTween.rotateZ(gameObject, 180, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 3:
			woods[1].MoveWood();
			woods[3].MoveWood();

			LeanTween.rotateZ(gameObject, 90, 0.5f).setOnComplete(() =>
			                                                      {
				WheelsCollider ();
			});
			// Step 3 wraps back to 0 instead of incrementing.
			switcher = 0;
			break;
		}
	}

	void RotateWheel1()
	{
		foreach (var item in wheels) {
			item.GetComponent<Collider>().enabled = false;	
		}

		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);

		// In this method, switcher 0 toggles woods 1 and 2; 1 toggles 0, 1 and 3; 2 toggles 0 and
		// 1; and 3 toggles 1, 2 and 3.
		switch(switcher)
		{
		case 0:
			woods[1].MoveWood();
			woods[2].MoveWood();

			LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(() =>
			                                                     {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 1:
			woods[0].MoveWood();
			woods[1].MoveWood();
			woods[3].MoveWood();

			LeanTween.rotateZ(gameObject, 270, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 2:
			woods[0].MoveWood();
			woods[1].MoveWood();

			LeanTween.rotateZ(gameObject, 180, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 3:
			woods[1].MoveWood();
			woods[2].MoveWood();
			woods[3].MoveWood();
			
			LeanTween.rotateZ(gameObject, 90, 0.5f).setOnComplete(() =>
			                                                      {
				WheelsCollider ();
			});
			switcher = 0;
			break;
		}
	}

	void RotateWheel2()
	{
		foreach (var item in wheels) {
			item.GetComponent<Collider>().enabled = false;	
		}

		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		
		// In this method, steps 0, 2 and 3 toggle normally. Step 1 toggles wood 1 and forces wood
		// 0 open.
		switch(switcher)
		{
		case 0:
			woods[2].MoveWood();
			woods[3].MoveWood();

			LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 1:
			woods[1].MoveWood();
			// Resetting isOpen first makes the next MoveWood take the opening branch. For example,
			// if wood 0 is already open at 0.55, a plain toggle would close it to 0.78, but here
			// it is re-tweened to 0.55 and stays open.
			woods[0].isOpen = false;
			woods[0].MoveWood();
			
			LeanTween.rotateZ(gameObject, 270, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 2:
			woods[0].MoveWood();
			woods[1].MoveWood();
			
			LeanTween.rotateZ(gameObject, 180, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 3:
			woods[2].MoveWood();
			
			LeanTween.rotateZ(gameObject, 90, 0.5f).setOnComplete(() =>
			                                                      {
				WheelsCollider ();
			});
			switcher = 0;
			break;
		}
	}

	void RotateWheel3()
	{
		foreach (var item in wheels) {
			item.GetComponent<Collider>().enabled = false;	
		}

		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		
		// In this method, step 2 forces woods 1 and 3 open instead of toggling them. The other
		// steps toggle normally.
		switch(switcher)
		{
		case 0:
			woods[1].MoveWood();
			woods[2].MoveWood();

			LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 1:
			woods[3].MoveWood();
			
			LeanTween.rotateZ(gameObject, 270, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 2:
			woods[1].isOpen = false;
			woods[1].MoveWood();
			woods[3].isOpen = false;
			woods[3].MoveWood();
			
			LeanTween.rotateZ(gameObject, 180, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 3:
			woods[0].MoveWood();
			woods[3].MoveWood();

			LeanTween.rotateZ(gameObject, 90, 0.5f).setOnComplete(() =>
			                                                      {
				WheelsCollider ();
			});
			switcher = 0;
			break;
		}
	}
	
	void RotateWheel4()
	{
		foreach (var item in wheels) {
			item.GetComponent<Collider>().enabled = false;	
		}

		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		
		// In this method, step 3 toggles wood 0 and forces wood 2 open. The other steps toggle
		// normally.
		switch(switcher)
		{
		case 0:
			woods[2].MoveWood();
			woods[3].MoveWood();

			LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 1:
			woods[3].MoveWood();
			woods[0].MoveWood();

			LeanTween.rotateZ(gameObject, 270, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 2:
			woods[1].MoveWood();

			LeanTween.rotateZ(gameObject, 180, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 3:
			woods[0].MoveWood();
			woods[2].isOpen = false;
			woods[2].MoveWood();

			LeanTween.rotateZ(gameObject, 90, 0.5f).setOnComplete(() =>
			                                                      {
				WheelsCollider ();
			});
			switcher = 0;
			break;
		}
	}

	void RotateWheel5()
	{
		foreach (var item in wheels) {
			item.GetComponent<Collider>().enabled = false;	
		}

		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		
		// In this method, every step toggles normally: 0 toggles woods 0 and 2; 1 toggles 0 and 3;
		// 2 toggles 0, 1 and 3; and 3 toggles 2 and 3.
		switch(switcher)
		{
		case 0:
			woods[0].MoveWood();
			woods[2].MoveWood();

			LeanTween.rotateZ(gameObject, 0, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 1:
			woods[0].MoveWood();
			woods[3].MoveWood();

			LeanTween.rotateZ(gameObject, 270, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 2:
			woods[0].MoveWood();
			woods[1].MoveWood();
			woods[3].MoveWood();

			LeanTween.rotateZ(gameObject, 180, 0.5f).setOnComplete(() =>
			                                                       {
				WheelsCollider ();
			});
			switcher++;
			break;
		case 3:
			woods[2].MoveWood();
			woods[3].MoveWood();

			LeanTween.rotateZ(gameObject, 90, 0.5f).setOnComplete(() =>
			                                                      {
				WheelsCollider ();
			});
			switcher = 0;
			break;
		}
	}

	/// <summary>
	/// This runs only from the rotation callbacks, so Check sees the wood states after a move has
	/// finished animating. The woods tween over the same 0.5 s.
	/// </summary>
	void WheelsCollider()
	{
		foreach (var item in wheels) {
			item.GetComponent<Collider>().enabled = true;	
		}

		woodController.Check ();
	}
}
