using UnityEngine;

/// <summary>
/// Game over screen: the run's score, the best score and the tokens counting up from the count
/// before this run to the profile's count; retry, main menu or shop.
/// </summary>
public class clSubGameOver : clSubMenu{

	// Seconds the token count takes to reach the profile's count.
	private const float cTOKEN_COUNT_TIME = 1f;

	// The profile's tokens before this run's were added (set by clGameManager at game over).
	public static int oldStarCount;

	public clMenuPositionComponent pMainPivot;

	public TextMesh txtTitle;

	public TextMesh txtScore;

	public TextMesh txtBest;

	public TextMesh txtTokens;

	private bool pCounting;

	private float pShownTokens;

	private float pTokenSpeed;

	private int pTargetTokens;

	// The menu music; the sound manager plays it only when music is on.
	public static void PlayMusic()
	{
		clGameRefs.pSoundManager.mPlayMusic(clGameDefs.cMUSIC_MENU);
	}

	void Update()
	{
		if (!pCounting)
			return;

		// Unscaled time, so the count runs whatever Time.timeScale is.
		pShownTokens += pTokenSpeed * Time.unscaledDeltaTime;
		if (pShownTokens >= pTargetTokens)
		{
			pShownTokens = pTargetTokens;
			pCounting = false;
		}
		txtTokens.text = ((int)pShownTokens).ToString();
	}

	public override void SpringInComponents()
	{
		txtTitle.text = clLocStrings.cLST_SUB_GAME_OVER_TITLE[clGameData.pLocalization.pLanguageIdx];
		txtScore.text = clGameData.pProperties.pScore.ToString();
		txtBest.text = clGameRefs.pProfileManager.mGetScore().ToString();

		pTargetTokens = clGameRefs.pProfileManager.mGetShopTokens();
		pShownTokens = oldStarCount;
		pTokenSpeed = (pTargetTokens - oldStarCount) / cTOKEN_COUNT_TIME;
		pCounting = true;
		txtTokens.text = oldStarCount.ToString();

		// The death background stays behind this menu until the game is reset.
		clGameRefs.pMainCamera.pScript.SetDeathBackgroundState(true);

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
		clNotificationCenter.AddObserver(this, "NTF_RETRY_BTN");
		clNotificationCenter.AddObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.AddObserver(this, "NTF_SHOP_BTN");
	}

	public override void UnRegisterObservers()
	{
		base.UnRegisterObservers();

		//Notification Center UnRegister Events Notification
		clNotificationCenter.RemoveObserver(this, "NTF_RETRY_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_SHOP_BTN");
	}

	public void NTF_RETRY_BTN()
	{
		// The menu is cleared before the game manager changes state, as in clSubPause.
		clGameRefs.pMenuManager.pScript.RequestClearMenu();

		clGameRefs.pGameManager.mEventBtRetry();
	}

	public void NTF_GO_MENU_BTN()
	{
		clGameRefs.pMenuManager.pScript.RequestClearMenu();

		clGameRefs.pGameManager.mEventBtMenu();
	}

	public void NTF_SHOP_BTN()
	{
		clGameRefs.pMenuManager.pScript.RequestClearMenu();

		clGameRefs.pGameManager.mEventBtShop();
	}
}
