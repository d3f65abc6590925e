using UnityEngine;

/// <summary>
/// Данный класс описывает кнопку перехода к меню с выбором уровня. Представляет из себя моду на основе модели структуры кнопки из фреймворка tk2d (tk2dUIBaseItemControl, где tk2d - префикс)
/// </summary>

public class MenuLevelsButton : tk2dUIBaseItemControl
{
    public MenuController menuController;
	private GameManager gameManager;
	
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
		//Если состояние основного контроллера игры показывает, что никакая дверь не открывается то показываем меню 
        if (gameManager.GetDoorState() == 0)
		{
			menuController.ShowLevelsMenu();
			gameManager.inventoryAnimator.SetTrigger("MenuButtonShow");
		}
    }
}
