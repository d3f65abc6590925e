using UnityEngine;

/// <summary>
/// Данный класс описывает кнопку выбора уровня комнаты. Представляет из себя моду на основе модели структуры кнопки из фреймворка tk2d (tk2dUIBaseItemControl, где tk2d - префикс)
/// </summary>

public class MenuLevelButton : tk2dUIBaseItemControl
{
    private GameManager gameManager;
    public string levelName;
    public int levelID;
    public tk2dTextMesh label;
    private GameObject sprite;
    public GameObject background;

    private void Awake(){gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();}

    //Подписываемся на события на кнопке при включении объекта в дерево иерархии
    void OnEnable()
    {
        if (uiItem)
        {
            //Если состояние комнаты равно 1 и id комнаты,соответствитвующей данной кнопке, не больше максимального, то мы "открываем" комнату, присваиваем в уровень имя комнаты
			if (PlayerPrefs.GetInt("Room" + levelName + "State", 0) == 1 && levelID <= gameManager.MAX_ROOM)
				label.text = levelName;
			else
				label.text = "@";
			
			uiItem.OnClick += Click;
        }
    }
    //Отписываекмся при выключении объекта
    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnClick -= Click;
        }
    }

	//Метод, вызываемый при нажатии на кнопку
    private void Click()
    {
        //Кнопка запускает только "открытые" комнаты и если состояние основного контроллера игры показывает, что никакая дверь не открывается и id комнаты,соответствитвующей данной кнопке, не больше максимального
		if ((gameManager.GetDoorState() == 0) && (PlayerPrefs.GetInt("Room" + levelName + "State", 0) == 1) && levelID <= gameManager.MAX_ROOM)
		{
			gameManager.menuController.HideLevelsMenu();
			gameManager.ContinueGame("Doors/Door" + levelName);
		}
    }
	
	void Update()
	{
		// Runs every frame, so the sprite and button state always follow the label text.
		LockBack();
	}
	
	//Метод, который определяет, открыта ли комната
	public void LockBack()
    {
        // A locked room gets the disabled sprite and a disabled up/down button.
        if (label.text == "@")
        {
		    background.GetComponent<tk2dSprite>().SetSprite("MenuLevelButtonDisabledBackground");	//если нет, то выставляется специальный спрайт, показывающий, что комната не "открыта"
			gameObject.GetComponent<tk2dUIUpDownButton>().enabled = false;
		}
		else
		{
			background.GetComponent<tk2dSprite>().SetSprite("MenuLevelButtonBackground");	//иначе выставляется обычный спрайт, показывающий "открытость" комнаты
			gameObject.GetComponent<tk2dUIUpDownButton>().enabled = true;
		}
    }
}
