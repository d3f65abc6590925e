/*
 * Each frame while room 9 is active, the accelerometer magnitude is compared with 2.0. A reading
 * at or above it drops the hammer once by tween, after which the hammer's collider is enabled and
 * this script is disabled.
 */
using System;
using UnityEngine;

public class Door009Hummer : MonoBehaviour
{
	private GameManager gameManager;
	public RoomController controller;
	private bool isUse;

	void Start(){
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	private void DropHummer(){
		if (!isUse) {
			controller.tutorialAnimator.SetInteger ("State", 0);
			isUse = true;
			LeanTween.moveLocalY (gameObject, -1.8f, 0.5f).setOnComplete (() => {
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
				gameObject.GetComponent<Collider> ().enabled = true;
				controller.tutorialAnimator.SetInteger ("State", 1);
				this.enabled = false;
			});
		}
	}
	private void Update(){
		if (gameManager.GetActiveRoomId () == 9) { 
			Double threshold = 2.0; //Определяем пороговый уровень

			Vector3 dir = Input.acceleration; //Получаем входные данные акселерометра
			float accX = dir.x; //Определяем ускорения по отдельным осям
			float accY = dir.y;
			float accZ = dir.z;
			//Вычисляем результирующее ускорение
			float acceleration = Mathf.Sqrt (accX * accX + accY * accY + accZ * accZ);

			// Example: a reading of (1.2, 1.2, 1.0) gives sqrt(1.44 + 1.44 + 1.0) ≈ 1.97, just
			// under the threshold.
			if (acceleration >= threshold) {    
				DropHummer ();
			}
		}
	}
}
