/*
 * A rubbing gesture that reveals three hidden numbers. While held, Update loops a sound every 0.7
 * s and follows the pointer. Horizontal rubbing near the ball's height raises alpha3. Elsewhere, a
 * falling angle raises alpha2 and a rising one raises alpha1, at 0.5 per second while the others
 * fall. Release fades all three out and zeroes their alphas.
 */
using UnityEngine;

public class Door038Ball : MonoBehaviour {

	private Vector3 mousePosition;
	private Vector3 prePos;
	private float angle;
	private bool isUsed;

	//-----------------------
	private float preAngle;

	public GameObject number1;
	public GameObject number2;
	public GameObject number3;
	public float alpha1;
	public float alpha2;
	public float alpha3;
	private GameManager gameManager;
	private float timeToRepeat;

	//-------------------
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	//------------------
	public void OnDown(){
		isUsed = true;
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
	}

	//------------------
	public void OnRelease(){
		isUsed = false;
		angle = 0f;

		LeanTween.alpha(number1, 0f, 0.5f);
		alpha1 = 0f;
		LeanTween.alpha(number2, 0f, 0.5f);
		alpha2 = 0f;
		LeanTween.alpha(number3, 0f, 0.5f);
		alpha3 = 0f;
	}

	//---------------------
	void Update () {

		if(isUsed){

			// timeToRepeat starts at 0, so the sound first plays on the second held frame and then
			// every 0.7 s.
			if(timeToRepeat < 0) {
				timeToRepeat = 0.7f;
				AudioSource.PlayClipAtPoint(gameManager.sndCleaning, Vector3.zero);
			}

			timeToRepeat -= Time.deltaTime;

			preAngle = angle;
			prePos = mousePosition;

			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

			// Atan2 in degrees plus 180 gives 0..360. A pointer right of the ball gives 180, and a
			// pointer left of it gives about 360 or 0.
			angle = Mathf.Atan2(mousePosition.y - transform.position.y, mousePosition.x - transform.position.x) * Mathf.Rad2Deg + 180f;

			if(prePos != mousePosition){

				// Within 0.2 units of the ball's height counts as side-to-side rubbing and ignores
				// the angle.
				if(Mathf.Abs(mousePosition.y - transform.position.y) < 0.2f){
					alpha3 += 0.5f * Time.deltaTime;
					alpha2 -= 0.5f * Time.deltaTime;
					alpha1 -= 0.5f * Time.deltaTime;
				}else{

					alpha3 -= 1f * Time.deltaTime;

					if(preAngle != angle){
						// The angle fell. The empty branch skips the jump across 0/360, for
						// example 350 to 10.
						if(preAngle - angle > 0){
							if(preAngle > 300f && angle < 45f && angle < preAngle){
							}else{
								alpha2 += 0.5f * Time.deltaTime;
								alpha1 -= 0.5f * Time.deltaTime;
							}
						}else{
							// The angle rose. The empty branch skips a jump such as 10 to 350.
							if(preAngle < 45f && angle > 300f && angle > preAngle){
							}else{
								alpha1 += 0.5f * Time.deltaTime;
								alpha2 -= 0.5f * Time.deltaTime;
							}
						}
					}

				}

			}

			// Sprites get this frame's alphas before the clamp below; the clamp keeps the stored
			// values in 0..1 for the next frame.
			number1.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, alpha1);
			number2.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, alpha2);
			number3.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, alpha3);


			if(alpha1 > 1f){
				alpha1 = 1f;
			}else if(alpha1 < 0f){
				alpha1 = 0f;
			}

			if(alpha2 > 1f){
				alpha2 = 1f;
			}else if(alpha2 < 0f){
				alpha2 = 0f;
			}

			if(alpha3 > 1f){
				alpha3 = 1f;
			}else if(alpha3 < 0f){
				alpha3 = 0f;
			}

		}

	}

}
