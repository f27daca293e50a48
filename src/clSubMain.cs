using UnityEngine;

/// <summary>
/// Main menu: play, tutorial, options and shop.
/// </summary>
public class clSubMain : clSubMenu{

	public clMenuPositionComponent pMainPivot;

	public TextMesh txtTapTo;

	/// <summary>
	/// True when the internet is reachable; otherwise shows an OK popup saying there is none and
	/// returns false.
	/// </summary>
	public static bool VerifyInternetWithFeedbackPopup()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			return true;
		}

		clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(0, clLocStrings.cLST_POPUP_TITLE_OOPS[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_NO_INTERNET[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty, true);
		return false;
	}

	public override void SpringInComponents()
	{
		txtTapTo.text = clLocStrings.cLST_SUB_MAIN_TAP_TO[clGameData.pLocalization.pLanguageIdx];

		// Spring Main Pivot
		pMainPivot.SpringToShowingPosition();
	}

	// Called right after the Scene Elements are sprung out off the screen
	public override void SpringOutComponents()
	{
		// Spring Main Pivot
		pMainPivot.SpringToHiddenPosition();
	}

	public override void RegisterObservers()
	{
		base.RegisterObservers();

		//Notification Center Register Events Notification
		clNotificationCenter.AddObserver(this, "NTF_PLAY_BTN");
		clNotificationCenter.AddObserver(this, "NTF_TUTORIAL_BTN");
		clNotificationCenter.AddObserver(this, "NTF_OPTIONS_BTN");
		clNotificationCenter.AddObserver(this, "NTF_SHOP_BTN");
	}

	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();

		//Notification Center UnRegister Events Notification
		clNotificationCenter.RemoveObserver(this, "NTF_PLAY_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_TUTORIAL_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_OPTIONS_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_SHOP_BTN");
	}

	public void NTF_PLAY_BTN()
	{
		clGameRefs.pGameManager.mMenuPlay();
	}

	public void NTF_TUTORIAL_BTN()
	{
		clGameRefs.pGameManager.mEventBtTutorial();
	}

	public void NTF_OPTIONS_BTN()
	{
		clMenuManager.GetInstance().RequestMenuIndex(1);
	}

	public void NTF_SHOP_BTN()
	{
		clMenuManager.GetInstance().RequestMenuIndex(5);
	}
}
