using UnityEngine;

/// <summary>
/// Кнопка продолжения игры. Обрабатывает нажатие на кнопку, используется tk2d модель кнопки (tk2dUIBaseItemControl, где tk2d - префикс)
/// </summary>

public class MenuContinueButton : tk2dUIBaseItemControl {

	public MenuController menuController;	//ссылка на контроллер меню для запуска анимации
	private GameManager gameManager;	//ссылка на основной контроллер игры для смены дверей и сцен
	
    private void Start(){gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();}

    //Подписываемся на события на кнопке при включении объекта в дерево иерархии
    void OnEnable()
    {
        if (uiItem)
        {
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
        //Если состояние основного контроллера игры показывает, что никакая дверь не открывается и последний открытый ID комнаты не больше максимального,
        //то скрываем меню и продолжаем игру с последней открытой комнаты.
		if ((gameManager.GetDoorState() == 0) && (PlayerPrefs.GetInt("LastOpenedRoomID", 1) <= gameManager.MAX_ROOM))
		{
			menuController.HideMainMenu();
			gameManager.ContinueGame();
		}
    }
}
