/*
 * Holds a health value that Hit lowers and Update refills every 0.1 seconds, scaling the HPscale
 * bar to HP/100; at zero it hides the bar and ends the goblin.
 */
using UnityEngine;

public class Door039HP : MonoBehaviour
{
	public float HP = 100;
	public GameObject HPscale;
	public Door039Goblin goblin;
	public bool isDeath;
	
	private float time = 0.1f;
	
	public void Hit (float damage)
	{
		HP -= damage;
		
	}

	void Update ()
	{
		if (time <= 0 && !isDeath){
			time = 0.1f;
			if (HP > 0){
				// Refilling stops at 100, and Hit can push HP below zero.
				if (HP < 100)
					HP++;
				else if (HP < 75)
					HP+=2;
				else if (HP < 50)
					HP+=3;
				else if (HP < 25)
					HP+=4;
				else if (HP < 15)
					HP+=5;
				
				LeanTween.scaleX(HPscale, HP/100, 0.1f);
			}
			else {
				// Set first so later ticks skip both branches.
				isDeath = true;
				HP = 0;
				HPscale.SetActive(false);
				goblin.GetComponent<Collider>().enabled = false;
				goblin.OnRelease();
				goblin.Death();
			}
				
		}
		time -= Time.deltaTime;
	}
}
