using UnityEngine;

/// <summary>
/// Loops forever through three crossfades: itself, ribbon1, ribbon2.
/// </summary>
public class Door019Ribbon : MonoBehaviour {

	public GameObject ribbon1;
	public GameObject ribbon2;

	void Start () {
		AnimationRibbon();
	}

	// Анимация ленточек
	private void AnimationRibbon() {
		// Делаем этот спрайт невидимым
		LeanTween.alpha(gameObject, 0, 1.2f);
		// Делаем первую ленточку видимой
		LeanTween.alpha(ribbon1, 1, 0.7f).setOnComplete(() => {
			// Делаем первую ленточку невидимой
			LeanTween.alpha(ribbon1, 0, 1.2f);
			// Делаем вторую ленточку видимой
			LeanTween.alpha(ribbon2, 1, 0.7f).setOnComplete(() => {
				// Делаем вторую ленточку невидимой
				LeanTween.alpha(ribbon2, 0, 1.2f);
				LeanTween.alpha(gameObject, 1, 0.7f).setOnComplete(() => {
					// Рекурсия
					Repeat();
				});
			});
		});	
	}

	/// <summary>
	/// Each pass starts from a tween callback, so the call stack does not grow.
	/// </summary>
	private void Repeat() {
		AnimationRibbon();
	}
}
