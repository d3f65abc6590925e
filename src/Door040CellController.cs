using UnityEngine;

/// <summary>
/// Описывает двумерную матрицу ячеек (для загадки, использован размер матрицы 4х4, но можно использовать любого размера)
/// </summary>

public class Door040CellController : MonoBehaviour
{   
    private static int FIELD_SIZE = 4;	//сторона матрицы
    public Door040Cell[] cells;	//ссылка на все ячейки матрицы
	
	private int x;	//ширина (номер столбца)
    private int y;	//высота (номер ряда)
    private int id;	//порядковый номер (сколько ячеек было пройдено от верха)
	private int moves;
	
	private GameManager gameManager;
	
	public RoomController controller;
	
	public GameObject part16;
	public GameObject back;
	public GameObject touch;
	public GameObject reset;
	public int[] a;
	
	public TutorialHelpGirlActivator beggar;
	
	private int movesOnScript = 1;

    private void Start()
    {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

	//В данном методе реализован алгоритм получения ячейки по объекту Door040Item
    public Door040Cell GetCellByMatrixCoords(Door040Item targetItem)
    {
        //перебираем все ячейки матрицы
        for (int i=0;i<16;i++)
        {
            // Empty cells are skipped. If no cell holds the item, id keeps its value from the
            // previous call.
            if (cells[i].currentElement == null) continue;
            //если ссылка на текущий элемент в данной ячейке тождественна ссылке на объект внутри обработчика кнопки, то мы нашли ячейку
            if (targetItem.name == cells[i].currentElement.name) id = i;
        }

        //после получения id ячейки, полученного в цикле, при помощи специальных формул имеем x и y
        y = id / FIELD_SIZE;
        // The id is converted to column and row. Example: id 9 gives y = 9 / 4 = 2 and x = 9 - 8 =
        // 1.
        x = id - y * FIELD_SIZE;
		
		//возвращаем ячейку согласно имени объекта
        return cells[int.Parse(targetItem.name.Substring(4)) - 1];
    }

    //Метод, проверящий определенную ячейку матрицы
    public void CheckCell(int offsetX, int offsetY)
    {
        //проверяет, находится ли в матрице искомая ячейка (с учетом ее сдвига [offsetX, offsetY])
        if ((x + offsetX >= 0) && (x + offsetX < FIELD_SIZE) && (y + offsetY >= 0) && (y + offsetY < FIELD_SIZE))
        {
            // Only a neighbour inside the 4x4 grid is tried. Swipes off the edge do nothing.
            ExchangeItems(CoordsToId(x + offsetX, y + offsetY));
        }
    }
    
    //метод, позволяющий получать id ячейки по ее координатам (является обратной формулой)
    private int CoordsToId(int x, int y)
    {
        // Example: x = 1, y = 2 gives 2 * 4 + 1 = 9.
        return y * FIELD_SIZE + x;
    }
    
    /// <summary>
    /// Moves the item from cell id into the target only if the target is empty. An occupied target
    /// is ignored.
    /// </summary>
    private void ExchangeItems(int targetCellId)
    {
        //если на целевой ячейке ничего не стоит, то данный элемент на ней встает
        if (cells[targetCellId].currentElement == null)
        {
			Tutorial();
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			Vector3 moveTo = cells[targetCellId].transform.position;
            
            // The cell references change at once, before the tween ends. CheckItems runs only
            // after the move animation finishes.
            LeanTween.move(cells[id].currentElement.gameObject, moveTo, 0.5f).setOnComplete(()=>{
                CheckItems();
            });
            //ставим текущую ячейку на целевую и убираем текущую ячейку
            cells[targetCellId].currentElement = cells[id].currentElement;
            cells[id].currentElement = null;
        }
    }
	
	//метод, проверяющий текущие элементы и требуемые загадачные объекты (вызывается после анимации помещения элемента в ячейку)
    private void CheckItems()
    {
		// Solved only when every one of the 16 cells holds its required item. The cell meant to
		// stay empty must have a null requiredElement.
		if (cells[0].currentElement == cells[0].requiredElement &&
		     cells[1].currentElement == cells[1].requiredElement &&
		     cells[2].currentElement == cells[2].requiredElement &&
		     cells[3].currentElement == cells[3].requiredElement &&
		     
		     cells[4].currentElement == cells[4].requiredElement &&
		     cells[5].currentElement == cells[5].requiredElement &&
		     cells[6].currentElement == cells[6].requiredElement &&
		     cells[7].currentElement == cells[7].requiredElement &&
		     
		     cells[8].currentElement == cells[8].requiredElement &&
		     cells[9].currentElement == cells[9].requiredElement &&
		     cells[10].currentElement == cells[10].requiredElement &&
		     cells[11].currentElement == cells[11].requiredElement &&
		     
		     cells[12].currentElement == cells[12].requiredElement &&
		     cells[13].currentElement == cells[13].requiredElement &&
		     cells[14].currentElement == cells[14].requiredElement &&
		     cells[15].currentElement == cells[15].requiredElement) {
        		
				// Turns off reset so the solved board cannot be scrambled during the finish
				// animation.
				reset.GetComponent<Collider>().enabled = false;	
				LeanTween.alpha(part16,1,0.5f).setOnComplete(()=>{
						Invoke("HidePuzzle", 1f);
					});
			}
	}
	
	private void HidePuzzle()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
        LeanTween.alpha(back,0,0.4f);	//кнопка для закрытия пазла
        LeanTween.alpha(part16,0,0.5f);	//перекрывающая картинка
        
        // Only cells 0-14 are touched, so those must all be occupied once solved.
        for (int i=0;i<15;i++) {	//убираем все элементы из бокса
			LeanTween.alpha(cells[i].currentElement.gameObject,0,0.5f);
			cells[i].currentElement.GetComponent<Collider>().enabled = false;
		}
		Invoke("OpenThisDoor", 1f);
	}
	
	private void OpenThisDoor()
	{
		beggar.ShowHelpGirl();
		
		//Если ID комнаты лучше, то последнее удачное посещение комнаты устанавливается в данную дверь
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 41) PlayerPrefs.SetInt("LastOpenedRoomID", 41);
        //"Открываем" данную комнату
        PlayerPrefs.SetInt("Room041State", 1);
        PlayerPrefs.Save();
		// Stops this component once the door is open.
		enabled = false;
	}
	
	public void Reset()
	{
		//Перемещаем элементы в первоначальное положение
        for (int i=0;i<16;i++) cells[i].Restart();
        
        // The tutorial counts as active when the tutorial animator sits at local x 0. The hint
        // restarts as a swipe from cell 9 to 10, and the step counters go back to their start.
        if (controller.tutorialAnimator.transform.localPosition.x == 0) {
	        LeanTween.cancel(touch);
	        touch.transform.position = cells[9].transform.position;
	        LeanTween.move(touch, cells[10].transform.position, 1f).setLoopClamp();
	    	moves = 0;
	    	movesOnScript = 1;
		}
	}
	
	//метод, запускающий туториал
	public void Tutorial()
	{
		// a lists the expected source cell ids in order. moves counts the slides, and movesOnScript
		// counts the moves that followed the script without a mistake.
		if (controller.tutorialAnimator.transform.localPosition.x == 0)
		{
		    moves++;
			// The last scripted move, made on time, hides the hint.
			if (id == a[a.Length-1] && moves == a.Length) {
				LeanTween.cancel(touch);
				touch.SetActive(false);
			}
			else if (moves <= a.Length && id == a[moves-1]) {
				// The hint advances only while every earlier move matched. Otherwise it points at
				// the reset button.
				if (moves == movesOnScript++)
				{
					LeanTween.cancel(touch);
					touch.transform.position = cells[a[moves]].transform.position;
					LeanTween.move(touch, cells[a[moves-1]].transform.position, 1f).setLoopClamp();
				}
				else {
					LeanTween.cancel(touch);
					touch.transform.position = reset.transform.position;
				}
			}
			else {
				LeanTween.cancel(touch);
				touch.transform.position = reset.transform.position;
			}
		}
	}
}
