using UnityEngine;

/// <summary>
/// A stone that sends its value to the controller and flips between its upper and lower sprite
/// through a three-step cycle.
/// </summary>
public class Door016Stone : MonoBehaviour {

	private GameManager gameManager;
	public int switcher;
	public string value;
	public GameObject subStone;
	public Door016StoneController stoneController;
	[HideInInspector] public int sw;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// Keeps the cycle's reset value. The controller can rewrite sw and switcher for stone 4
		// while the puzzle runs.
		sw = switcher;
	}


	public void ClickStone() {
		// Передаем тектущую цифру в контроллер
		stoneController.PutValue(value);
		// Проигрываем звук
		AudioSource.PlayClipAtPoint(gameManager.sndWater, Vector3.zero);
		// Если первое состояние
		switch (switcher) {
		// Steps 0 and 2 show the top and hide the lower part; step 1 does the reverse. The fade-in
		// lasts 0.2 s and the fade-out 0.3 s.
		case 0:
			// Делаем верхнюю часть видимой
			LeanTween.alpha(gameObject, 1, 0.2f).setEase(LeanTweenType.easeInOutQuad);
			// Делаем нижнюю часть невидимой
			LeanTween.alpha(subStone, 0, 0.3f).setEase(LeanTweenType.easeInOutQuad);
			// увеличиваем переменную
			switcher++;
			break;
		case 1:
			// Делаем верхнюю часть невидимой
			LeanTween.alpha(gameObject, 0, 0.3f).setEase(LeanTweenType.easeInOutQuad);
			// Делаем нижнюю часть видимой
			LeanTween.alpha(subStone, 1, 0.2f).setEase(LeanTweenType.easeInOutQuad);
			// увеличиваем переменную
			switcher++;
			break;
		case 2:
			// Делаем верхнюю часть видимой
			LeanTween.alpha(gameObject, 1, 0.2f).setEase(LeanTweenType.easeInOutQuad);
			// Делаем нижнюю часть невидимой
			LeanTween.alpha(subStone, 0, 0.3f).setEase(LeanTweenType.easeInOutQuad);
			// Возвращаем первоначальное состояние
			// Если это камень 4, тогда sw = 1, иначе sw = 0
			switcher = sw;
			// A reset to sw = 1 starts the next cycle at the step that hides the top.
			break;
		}
	}
}
