/*
 * Blinks a butterfly endlessly by cross-fading this sprite and but: each fade's completion
 * schedules Delay, which flips switcher between 0 and 1 and calls Fly again; MoveButterfly slides
 * it to posTo over 2 s and then deactivates it.
 */
using UnityEngine;

public class Door018Butterfly : MonoBehaviour {

	int switcher;
	public GameObject but;
	public float alpha;
	public bool isAlike;
	public Vector3 posTo;

	void Start () {
		Fly();
	}

	private void Fly() {
		switch(switcher) {
			case 0:
			LeanTween.alpha(gameObject, 0, 0.4f);
			// With isAlike the pauses are fixed, so such butterflies share one rhythm; the others
			// get a random pause on every cycle.
			LeanTween.alpha(but, alpha, 0.4f).setOnComplete(() => {
				// Если бабочка моргает схоже с другими
				if (isAlike) {
					Invoke("Delay", 0.4f);
				}
				else {
					// Иначе моргает не схоже
					Invoke("Delay", Random.Range(0.3f, 0.7f));
				}
			});
			break;

			case 1:
			LeanTween.alpha(gameObject, alpha, 0.3f);
			LeanTween.alpha(but, 0, 0.4f).setOnComplete(() => {
				// Если бабочка моргает схоже с другими
				if (isAlike) {
					Invoke("Delay", 0.2f);
				}
				else {
					// Иначе моргает не схоже
					Invoke("Delay", Random.Range(0.2f, 0.5f));
				}
			});
			break;
		}
	}

	private void Delay() {
		if (switcher == 0) {
			switcher++;
		}
		else {
			switcher = 0;
		}
		Fly();
	}

	public void MoveButterfly() {
		LeanTween.moveLocal(gameObject, posTo, 2).setEase(LeanTweenType.easeInOutQuad).setOnComplete(() => {
			gameObject.SetActive(false);
		});
	}
}
