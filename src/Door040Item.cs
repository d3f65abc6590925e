using UnityEngine;

/// <summary>
/// Описывает основу того или иного объекта и обработчик кнопок для него. Используется тк2d модель кнопки (tk2dUIBaseItemControl, где tk2d - префикс)
/// </summary>

public class Door040Item : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    public Door040CellController cellController;
	
    private Vector2 prePos;
    public Vector2 startPos;
	
	private GameManager gameManager;

    // Use this for initialization
    private void Start ()
    {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startPos = transform.localPosition;
    }
	
	//Подписываемся на события на кнопке при включении объекта в дерево иерархии
	void OnEnable()
	{
		// uiItem may be unassigned, so subscriptions are skipped in that case.
		if (uiItem)
		{
			uiItem.OnDown += OnDown;
			uiItem.OnRelease += OnRelease;
		}
	}
	//Отписываекмся при выключении объекта
	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnDown -= OnDown;
			uiItem.OnRelease -= OnRelease;
		}
	}
	
	public void RestartPosition()
	{
		transform.localPosition = startPos;
	}
	
    //вызывается при нажатии пальцем
    public void OnDown()
    {
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
		// Records this item's cell, row and column in the controller, which the swipe on release
		// relies on.
		cellController.GetCellByMatrixCoords(this);

        prePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
	
	//вызывается при освобождении кнопки
	public void OnRelease()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
	    Vector2 newPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
	
		//Если дельта между первым и последним положением объекта больше, чем порог, начинаем проверять углы.
	    if (Vector2.Distance(prePos, newPos) > 0.2f)
	    {
	        //Находим угол между векторами
	        float ang = Vector2.Angle(newPos - prePos, Vector2.right);
	        Vector3 cross = Vector3.Cross(newPos - prePos, Vector2.right);
	        //Данная проверка нужна, т.к. функция Angle не может отличить к какую сторону отклонен вектор. Если вектор направлен вниз, то угол отсчитывается от 360 градусов
	        if (cross.z > 0)
	            ang = 360 - ang;
	        MoveItem(ang);
	    }
	}
	
	//Метод, вызывающийся, если мы провели пальцем по экрану. В зависимости от направления свайпа мы проверяем определенные ячейки матрицы.
	//Например, если мы нашли ячейку А (помогает функция GetCellByMatrixCoords), то при свайпе вправо мы проверяем ячейку справа, а если влево - то слева.
	//Аналогично для остальных двух случаев.
	//Четкие диапазоны углов только для четкого свайпа (не диагонального).
    void MoveItem(float angle)
    {
        // 45-135 is an upward swipe. Rows are counted from the top, so up means y - 1.
        if (angle < 135 && angle >= 45)
            cellController.CheckCell(0, -1);
        else if (angle < 225 && angle >= 135)
            cellController.CheckCell(-1, 0);
        else if (angle < 315 && angle >= 225)
            cellController.CheckCell(0, 1);
        else
            cellController.CheckCell(1, 0);
    }
}
