using UnityEngine;

/// <summary>
/// Pause overlay: resume, retry, or quit to the main menu.
/// </summary>
public class clSubPause : clSubMenu{

	public clMenuPositionComponent pMainPivot;

	public override void SpringInComponents()
	{
		// Spring Main Pivot
		pMainPivot.SpringToShowingPosition();

		// The shadow is added with the panel and removed when it springs out, so it never stays
		// behind after the pause menu closes.
		AttachShadow();
	}

	// Called right after the Scene Elements are sprung out off the screen
	public override void SpringOutComponents()
	{
		// Spring Main Pivot
		pMainPivot.SpringToHiddenPosition();

		RemoveShadow();
	}

    public override void RegisterObservers()
    {
        base.RegisterObservers();

		//Notification Center Register Events Notification
		clNotificationCenter.AddObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.AddObserver(this, "NTF_RETRY_BTN");
		clNotificationCenter.AddObserver(this, "NTF_CONTINUE_BTN");
    }

    public override void UnRegisterObservers()
    {
        base.UnRegisterObservers();

		//Notification Center UnRegister Events Notification
		clNotificationCenter.RemoveObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_RETRY_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_CONTINUE_BTN");
    }

	public void NTF_GO_MENU_BTN()
	{
		// Each button clears the menu first, then tells the game manager, so the overlay is gone
		// before the game changes state.
		clGameRefs.pMenuManager.pScript.RequestClearMenu();

		clGameRefs.pGameManager.mEventBtMenu();
	}

	public void NTF_RETRY_BTN()
	{
		clGameRefs.pMenuManager.pScript.RequestClearMenu();

		clGameRefs.pGameManager.mEventBtRetry();
	}

	public void NTF_CONTINUE_BTN()
	{
		clGameRefs.pMenuManager.pScript.RequestClearMenu();

		clGameRefs.pGameManager.mEventBtContinue();
	}
}
