/*
 * Keeps one persistent menu controller that survives scene loads. It opens every Menu in menus
 * whose type matches and closes all the others, recording the previous type in lastMenu.
 * MenuType.COUNT means no menu is open. The menu reached from the start menu is chosen by the
 * Prepare methods before TransitionFromStartMenu.
 */
using UnityEngine;

public class MenusManager : MonoBehaviour
{
	private static MenusManager instance;

	public static MenuType lastMenu = MenuType.COUNT;

	public GameObject menuLight;

	[SerializeField]
	private GameObject matchmakingPanelObj;

	private MenuType curMenu = MenuType.COUNT;

	public Menu[] menus = new Menu[7];

	private MenuType transitionMenuType = MenuType.CHARACTER;

	private void Awake()
	{
		Object.DontDestroyOnLoad(base.gameObject);
		instance = this;
	}

	private void Start()
	{
		OpenMenu(MenuType.START);
	}

	public static MenusManager Instance()
	{
		return instance;
	}

	public void OpenMenu(MenuType menuType)
	{
		// Reopening the current menu is ignored, so lastMenu is not overwritten with itself.
		if (menuType == curMenu)
		{
			return;
		}
		lastMenu = curMenu;
		curMenu = menuType;
		foreach (Menu menu in menus)
		{
			if (menu.menuType == menuType)
			{
				menu.OpenMenu();
			}
			else
			{
				menu.CloseMenu();
			}
		}
		menuLight.SetActive(true);
	}

	public void CloseAllMenus()
	{
		foreach (Menu menu in menus)
		{
			menu.CloseMenu();
		}
		SoundManager.StopMenuMusic();
		curMenu = MenuType.COUNT;
		menuLight.SetActive(false);
		MenuArena.Instance().Hide();
	}

	public MenuType GetCurMenuType()
	{
		return curMenu;
	}

	public void PrepareCharacterMenuTransition()
	{
		transitionMenuType = MenuType.CHARACTER;
	}

	public void PrepareFriendsMenuTransition()
	{
		transitionMenuType = MenuType.FRIENDS;
	}

	public void TransitionFromStartMenu()
	{
		OpenMenu(transitionMenuType);
	}

	public void OpenMatchmakingMenu()
	{
		matchmakingPanelObj.SetActive(true);
	}
}
