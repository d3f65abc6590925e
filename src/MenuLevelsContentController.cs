using UnityEngine;

/// <summary>
/// Данный класс создает сетку кнопок комнат. Содержит в себе шаблон кнопки (представляет из себя префаб)
/// </summary>

public class MenuLevelsContentController : MonoBehaviour {

	private GameManager gameManager;
	private Object buttonResource;	//шаблон кнопки комнаты

    // Use this for initialization
    private void Start ()
    {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        //загружаем ресурсы кнопки комнаты
		buttonResource = Resources.Load("RoomButton");
		
        // 25 rows of 4 make 100 buttons with ids 1-100. Rooms above MAX_ROOM still get a button
        // but stay locked.
        for (int y = 0; y < 25; y++)	//создаем 25 рядов кнопок
		{
            for (int x = 0; x < 4; x++)	//создаем 4 столбца кнопок
			{
                //Создаем кнопку по шаблону. Выставляем параметры кнопки
                GameObject newButton = Instantiate(buttonResource) as GameObject;
				newButton.transform.parent = transform;
                // Spacing is 1.1. Example: y = 10, x = 0 gives id 41, name "041" and position
                // (-1.66, -9.08).
                newButton.transform.localPosition = new Vector3(x * 1.1f - 1.66f, -y * 1.1f + 1.92f, 0);
                newButton.transform.FindChild("Label").GetComponent<tk2dTextMesh>().text = string.Format("{0, 3:D3}", (y * 4 + x + 1));
                newButton.GetComponent<MenuLevelButton>().levelName = string.Format("{0, 3:D3}", (y * 4 + x + 1));
				newButton.GetComponent<MenuLevelButton>().levelID = y * 4 + x + 1;
				
				//Если состояние комнаты равно 1 и id комнаты,соответствитвующей данной кнопке, не больше максимального, то мы "открываем" комнату, присваиваем в уровень имя комнаты
	            if (PlayerPrefs.GetInt("Room" + newButton.GetComponent<MenuLevelButton>().levelName + "State", 0) == 1 && y * 4 + x + 1 <= gameManager.MAX_ROOM)
	                newButton.GetComponent<MenuLevelButton>().label.text = newButton.GetComponent<MenuLevelButton>().levelName;
	            else
	                newButton.GetComponent<MenuLevelButton>().label.text = "@";
	            }
        }
        
        
    }
}
