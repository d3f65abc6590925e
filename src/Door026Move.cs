/*
 * A line-drawing puzzle played with a held press. StartMove picks any point within 0.3 world units
 * of the pointer. While the press lasts, Update runs Timer, which tests the pointer against the
 * points linked to currentPoint. A move along a listed link, to a point with visits left, lights
 * the Door026Ray between the two points. CheckRays finishes the pattern once every ray is lit.
 * OnRelease resets the points and, if the pattern is not finished, clears all rays. NextPatern
 * either activates the next pattern or opens the door.
 */
using UnityEngine;

/// <summary>
/// Класс дверей №26
/// </summary>
public class Door026Move : MonoBehaviour {
	public Door026Point currentPoint;
	public Door026Point[] pointsPosition;
	public Door026Ray[] rays;
	private bool isBegan;
	private bool isEnd;
	public GameObject currentPatern;
	public GameObject nextPatern;
	public GameObject patern;
	public GameObject tutorial;
	public Animator book;
	private GameManager gameManager;
	/// <summary>
	/// The first check comes 0.3 s after the press, and later checks come every 0.1 s.
	/// </summary>
	private float timer = 0.3f;
	public RoomController controller;
	public tk2dSprite door;
	
	/// <summary>
	/// Start - инициализация при запуске
	/// </summary>
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		currentPoint = null;	
	}
	
	/// <summary>
	/// Показать точки
	/// </summary>
	public void ShowPoints(){
		foreach(Door026Point point in pointsPosition){
			LeanTween.alpha(point.gameObject,1.0f,0.5f);
		}
	}
	
	/// <summary>
	/// Старт перемещения
	/// </summary>
	public void StartMove(){
		foreach(Door026Point point in pointsPosition){
			// The pointer is converted with the main camera. If several points are within 0.3, the
			// last one in the array becomes current.
			if(Vector2.Distance(point.transform.position,Camera.main.ScreenToWorldPoint(Input.mousePosition))<=0.3f){
				currentPoint = point;
				AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
				LeanTween.alpha(currentPoint.pic,1.0f,0.3f);
				currentPoint.isActive = true;
			}
		}
		// isBegan is set even when no point was hit. Timer then does nothing, because currentPoint
		// stays null.
		isBegan = true;
	}
	
	/// <summary>
	/// На отпускании
	/// </summary>
	public void OnRelease(){
		isBegan = false;
		currentPoint = null;
		timer = 0.3f;
		foreach(Door026Point point in pointsPosition){
			point.isActive = false;
			LeanTween.cancel(point.pic);
			LeanTween.alpha(point.pic,0.0f,0.3f);
			// Each point's visit budget is refilled from counter, so every new drag starts fresh.
			point.ClearCounter();
		}
		// Once the pattern is finished, the rays stay lit.
		if(!isEnd){
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			foreach(Door026Ray ray in rays){
				LeanTween.cancel(ray.gameObject);
				LeanTween.alpha(ray.gameObject,0.0f,0.2f);
				ray.isUsed = false;
			}
		}
	}
	
	/// <summary>
	/// Update - вызывается один раз за кадр
	/// </summary>
	void Update () {
		if(isBegan){
			Timer();
		}
	}
	
	/// <summary>
	/// Таймер
	/// </summary>
	private void Timer(){
		if(timer <= 0){
			timer = 0.1f;
			foreach(Door026Point point in pointsPosition){
				if(currentPoint != null && point != currentPoint && Vector2.Distance(point.transform.position,Camera.main.ScreenToWorldPoint(Input.mousePosition))<=0.3f){
					for(int i=0; i<currentPoint.connectionPoints.Length; i++){
						// tempCounter limits how many times a point can be entered in one drag;
						// for example, a counter of 2 allows two entries.
						if(currentPoint.connectionPoints[i] == point && point.tempCounter>0){
							point.tempCounter --;
							AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
							foreach(Door026Ray ray in rays){
								// Every ray is asked to check the pair, and any ray whose two
								// endpoints match lights up and is marked used.
								ray.HasPoints(currentPoint,point);
							}
							currentPoint = point;
							LeanTween.alpha(currentPoint.pic,1.0f,0.3f);
							currentPoint.isActive = true;
							CheckRays();
						}
					}
				}
			}
		} else {
			timer -= Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Проверка нарисованных линий
	/// </summary>
	private void CheckRays(){
		// A pattern has six rays or, failing that, at least seven; pointsPosition needs at least
		// four entries.
		if(rays.Length == 6){
			if(rays[0].isUsed && rays[1].isUsed && rays[2].isUsed && rays[3].isUsed && rays[4].isUsed && rays[5].isUsed){
				controller.tutorialAnimator.SetInteger("State",0);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				pointsPosition[3].GetComponent<Collider>().enabled = false;
				isEnd = true;
				// NextPatern runs 0.5 s later. It calls OnRelease while isEnd is true, so the lit
				// rays are kept.
				Invoke("NextPatern",0.5f);
				LeanTween.alpha(patern,0.0f,0.2f);
				book.SetTrigger("SlidePage");
			}
		} else {
			if(rays[0].isUsed && rays[1].isUsed && rays[2].isUsed && rays[3].isUsed && rays[4].isUsed && rays[5].isUsed && rays[6].isUsed){
				controller.tutorialAnimator.SetInteger("State",0);
				pointsPosition[3].GetComponent<Collider>().enabled = false;
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				isEnd = true;
				Invoke("NextPatern",0.5f);
				LeanTween.alpha(patern,0.0f,0.2f).setOnComplete(() => {
					// The book sprite changes only after the pattern has faded out.
					book.GetComponent<tk2dSprite>().SetSprite("Book_2");
				});
				book.SetTrigger("SlidePage");
			}
		}
	}
	
	/// <summary>
	/// Следующий паттерн
	/// </summary>
	private void NextPatern(){
		OnRelease();
		// A null nextPatern marks the last pattern, which opens the door.
		if(nextPatern != null){
			foreach(Door026Point point in pointsPosition){
				LeanTween.alpha(point.gameObject,0.0f,0.5f);
			}
			foreach(Door026Ray ray in rays){
				LeanTween.alpha(ray.gameObject,0.0f,0.5f);
			}
			nextPatern.SetActive(true);
			tutorial.GetComponent<Door026Tutorial>().IncreaseState();
			// The tutorial counter goes up first, and the new value drives the hint animator.
			controller.tutorialAnimator.SetInteger("State",tutorial.GetComponent<Door026Tutorial>().GetState());
		} else {
			foreach(Door026Point point in pointsPosition){
				LeanTween.alpha(point.gameObject,0.0f,0.5f);
			}
			foreach(Door026Ray ray in rays){
				LeanTween.alpha(ray.gameObject,0.0f,0.5f);
			}
			// The door is shown open first, and the room opens 0.5 s later.
			door.SetSprite("Opened_door");
			Invoke("OpenThisDoor",0.5f);
		}
	}
	
	/// <summary>
	/// Открытие начала
	/// </summary>
	private void OpenThisDoor(){
		controller.OpenDoor();
		// The saved room ID is only raised, never lowered.
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<27){
			PlayerPrefs.SetInt("LastOpenedRoomID",27);
		}
		PlayerPrefs.SetInt("Room027State",1);
		PlayerPrefs.Save();
		enabled = false;
	}
}
