using UnityEngine;

/// <summary>
/// The scene object "MenuManager": opens one submenu at a time (indices: 0 main, 1 options,
/// 2 game over, 3 tutorial, 4 pause, 5 shop) and holds the menu camera and the popup manager.
/// </summary>
public class clMenuManager : MonoBehaviour
{
	public Camera			pMenuCameraObject;
	public clSubMenu[]		subMenus;
	public clPopupManager	pPopupManager;
	public int				activeSubMenuIndex = -1;

	private static clMenuManager instance;

	public static clMenuManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Hides every submenu and opens the main menu.
	/// </summary>
	public void Initialize()
	{
		for (int i = 0; i < subMenus.Length; i++)
		{
			subMenus[i].SpringOutComponents();
		}
		activeSubMenuIndex = -1;
		RequestMenuIndex(0);
	}

	public void RequestMenuIndex(int aIndex)
	{
		RequestClearMenu();

		subMenus[aIndex].RegisterObservers();
		subMenus[aIndex].SpringInComponents();
		activeSubMenuIndex = aIndex;

		pMenuCameraObject.enabled = true;
	}

	/// <summary>
	/// Closes the open submenu, if any.
	/// </summary>
	public void RequestClearMenu()
	{
		if (activeSubMenuIndex < 0) return;

		subMenus[activeSubMenuIndex].UnRegisterObservers();
		subMenus[activeSubMenuIndex].SpringOutComponents();
		activeSubMenuIndex = -1;
	}

	public void RequestDisableMenuCamera()
	{
		pMenuCameraObject.enabled = false;
	}
}
