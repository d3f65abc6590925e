/*
 * Rotates one disk of the room 13 puzzle through eight fixed angles, 45° apart, on successive
 * clicks. All disks are locked during the 0.5 s turn and unlocked when it ends, and only then does
 * the puzzle controller check the solution.
 */
using UnityEngine;

public class Door013Disk : MonoBehaviour
{

	/// <summary>
	/// Holds the index of the next angle: 0 turns to 0°, 1 to 315°, down to 7 at 45°, then wraps.
	/// After a click from 0 the disk rests at 0° and switcher reads 1.
	/// </summary>
	public int switcher;
	private GameManager gameManager;
	public GameObject[] disks;
	public Door013PuzzleController puzzleController;
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void RotateDisk ()
	{
		// Every object in disks loses its collider, so no disk can be clicked until this rotation
		// ends.
		foreach (GameObject g in disks) {
						g.GetComponent<Collider> ().enabled = false;
				}
		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		switch (switcher) {
				case 0:
			LeanTween.rotateZ (gameObject, 0f, 0.5f).setOnComplete (delegate() {
				foreach (GameObject g in disks) {
					g.GetComponent<Collider> ().enabled = true;
				}
				puzzleController.CheckPuzzle ();
			});
						// Advanced at once, before the tween, so CheckPuzzle in the callback sees
						// the new value.
						switcher++;
						break;
				case 1:
			LeanTween.rotateZ (gameObject, 315f, 0.5f).setOnComplete (delegate() {
				foreach (GameObject g in disks) {
					g.GetComponent<Collider> ().enabled = true;
				}
				puzzleController.CheckPuzzle ();
			});
						switcher++;
						break;
				case 2:
			LeanTween.rotateZ (gameObject, 270f, 0.5f).setOnComplete (delegate() {
				foreach (GameObject g in disks) {
					g.GetComponent<Collider> ().enabled = true;
				}
				puzzleController.CheckPuzzle ();
			});
						switcher++;
						break;
				case 3:
			// Example: a switcher of 3 turns the disk to 225° and leaves switcher at 4.
			LeanTween.rotateZ (gameObject, 225f, 0.5f).setOnComplete (delegate() {
				foreach (GameObject g in disks) {
					g.GetComponent<Collider> ().enabled = true;
				}
				puzzleController.CheckPuzzle ();
			});						
						switcher++;
						break;
				case 4:
			LeanTween.rotateZ (gameObject, 180f, 0.5f).setOnComplete (delegate() {
				foreach (GameObject g in disks) {
					g.GetComponent<Collider> ().enabled = true;
				}
				puzzleController.CheckPuzzle ();
			});
						switcher++;
						break;
				case 5:
			LeanTween.rotateZ (gameObject, 135f, 0.5f).setOnComplete (delegate() {
				foreach (GameObject g in disks) {
					g.GetComponent<Collider> ().enabled = true;
				}
				puzzleController.CheckPuzzle ();
			});						
						switcher++;
						break;
				case 6:
			LeanTween.rotateZ (gameObject, 90f, 0.5f).setOnComplete (delegate() {
				foreach (GameObject g in disks) {
					g.GetComponent<Collider> ().enabled = true;
				}
				puzzleController.CheckPuzzle ();
			});						
						switcher++;
						break;
				case 7:
			LeanTween.rotateZ (gameObject, 45f, 0.5f).setOnComplete (delegate() {
				foreach (GameObject g in disks) {
					g.GetComponent<Collider> ().enabled = true;
				}
				puzzleController.CheckPuzzle ();
			});						
						// Wraps so the next click turns the disk back to 0°.
						switcher = 0;
						break;
		}
	}
}
