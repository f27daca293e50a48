/*
 * Builds the options submenu: on Start it fills localized labels, colours the sound, music and
 * quality buttons from stored settings, applies theme colours and hides the no-ads button once
 * that product is owned. Button presses arrive as notifications registered in RegisterObservers,
 * each with a handler of the same name that changes a setting in the sound or profile manager and
 * then re-reads it to recolour the button. The purchase and restore handlers check connectivity
 * first and finish in callbacks that update the interface or show a popup.
 */
using UnityEngine;

public class clSubOptions : clSubMenu{

	/// <summary>
	/// Raised only by the reset-tutorial handler, one per press; the sound, music, no-ads and
	/// restore presses set it back to zero, and mCheatMode zeroes it on reaching 10.
	/// </summary>
	private int 					pCheatCount = 0;

	public clMenuPositionComponent 	pMainPivot;

	public SpriteRenderer			btnSfx;

	public SpriteRenderer			btnMusic;

	public SpriteRenderer btnQuality;

	public TextMesh					txtCopyright;

	public Color					soundColorOnState;

	public Color					soundColorOffState;

	public TextMesh 				txtLocTitle;

	public TextMesh					txtLocSound;

	public TextMesh					txtLocResetTutorial;

	public TextMesh					txtLocRestorePurchases;

	public TextMesh					txtLocLanguageButton;

	// Theming
	public SpriteRenderer[] 		themedSprites;

	public TextMesh[] 				themedTexts;

	public GameObject 				btnNoAds;

	/// <summary>
	/// Colours are copied from clThemeManager when this runs, so a later theme change shows only if
	/// it is called again.
	/// </summary>
	public void ApplyTheme()
	{
		for(int i = 0;i < themedSprites.Length; i++)
		{
			themedSprites[i].color = clThemeManager.themeMenuButtonColor;

		}

		for(int i = 0;i < themedTexts.Length; i++)
		{
			themedTexts[i].color = clThemeManager.themeMenuTextColor;

		}

	}

	/// <summary>
	/// Runs every frame from Update; since the counter only ever rises by one, the equality test is
	/// enough to catch it at 10.
	/// </summary>
	private void mCheatMode(){

		if(pCheatCount == 10)
		{
			pCheatCount = 0;
		}

	}

	/// <summary>
	/// The sound button also refreshes the music button's colour at the end, and leaves the music
	/// setting and playback alone.
	/// </summary>
	private void mChangeSoundSetting()
	{

		pCheatCount = 0;

		clGameRefs.pSoundManager.mSetSoundCapabilities(true);

		SetSfxState();

		// The branch reads the stored state back rather than assuming it, so playback matches
		// whatever the sound manager kept, as the button colour above does.
		if(clGameRefs.pSoundManager.mGetSoundCapabilities())
		{
			clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_CLICK_TAP);
		}
		else
		{
			clGameRefs.pSoundManager.mStopSound();
		}

		SetMusicState();

	}

	private void mChangeMusicSetting()
	{

		pCheatCount = 0;

		clGameRefs.pSoundManager.mSetMusicCapabilities(true);

		SetMusicState();

		if(clGameRefs.pSoundManager.mGetMusicCapabilities())
		{
			// Music restarts through the static clSubGameOver.PlayMusic, so this menu starts the
			// same track the game-over menu would.
			clSubGameOver.PlayMusic();
		}
		else
		{
			clGameRefs.pSoundManager.mStopMusic();
		}
	}

	private void mChangeTutorialSetting()
	{

		pCheatCount ++;

		// Saving straight away keeps the tutorial flag across sessions, even if the player leaves
		// before anything else saves.
		clGameRefs.pProfileManager.mSetTutorial(true);
		clGameRefs.pProfileManager.mSaveData();

	}

	/// <summary>
	/// Each label and button colour is derived from stored state here, so the menu shows current
	/// settings before any button is pressed.
	/// </summary>
	private void Start () {

		pCheatCount = 0;

		txtCopyright.text = "copyright (c) 2017 Example Studio (v1.0.0)";
		UpdateMenuLanguage();

		SetSfxState();

		SetMusicState();

		SetQualityState();

		ApplyTheme();

		UpdatePurchaseInterface();

	}
	
	private void UpdateMenuLanguage()
	{

		// Every label indexes its localized table with pLanguageIdx, so each table needs an entry
		// at that index.
		txtLocTitle.text = clLocStrings.cLST_SUB_OPTIONS_SETTINGS_TITLE[clGameData.pLocalization.pLanguageIdx];

		txtLocSound.text = clLocStrings.cLST_SUB_OPTIONS_BTN_SOUND[clGameData.pLocalization.pLanguageIdx];

		txtLocResetTutorial.text = clLocStrings.cLST_SUB_OPTIONS_BTN_RESET_TUTORIAL[clGameData.pLocalization.pLanguageIdx];

		txtLocRestorePurchases.text = clLocStrings.cLST_SUB_OPTIONS_BTN_RESTORE_PURCHASES[clGameData.pLocalization.pLanguageIdx];

		// The language button shows the cLST_COUNTRY entry for the current language.
		txtLocLanguageButton.text = clLocStrings.cLST_COUNTRY[clGameData.pLocalization.pLanguageIdx];

	}

    private void Update()
    {
        mCheatMode();
    }

    public override void SpringInComponents()
    {
        // Spring Main Pivot
        pMainPivot.SpringToShowingPosition(0f);
    }

    // Called right after the Scene Elements are sprung out off the screen
    public override void SpringOutComponents()
    {
        // Spring Main Pivot
        pMainPivot.SpringToHiddenPosition(0f);
    }

    public override void RegisterObservers()
    {
        // The base registration runs first, then this menu adds its own notification names;
        // UnRegisterObservers removes the same set.
        base.RegisterObservers();

        //Notification Center Register Events Notification
        clNotificationCenter.AddObserver(this, "NTF_SOUND_BTN");
        clNotificationCenter.AddObserver(this, "NTF_MUSIC_BTN");
        clNotificationCenter.AddObserver(this, "NTF_BACK_BTN_PRESSED");
        clNotificationCenter.AddObserver(this, "NTF_RESET_TUTORIAL_BTN");
        clNotificationCenter.AddObserver(this, "NTF_RESTORE_PURCHASES_BTN");
        clNotificationCenter.AddObserver(this, "NTF_QUALITY_BTN");
        clNotificationCenter.AddObserver(this, "NTF_BTN_NO_ADS");
    }

    public override void UnRegisterObservers()
    {
        base.UnRegisterObservers();

        //Notification Center UnRegister Events Notification
        clNotificationCenter.RemoveObserver(this, "NTF_SOUND_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_MUSIC_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_BACK_BTN_PRESSED");
        clNotificationCenter.RemoveObserver(this, "NTF_RESET_TUTORIAL_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_RESTORE_PURCHASES_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_QUALITY_BTN");
        clNotificationCenter.RemoveObserver(this, "NTF_BTN_NO_ADS");
    }

    /// <summary>
    /// On state gives soundColorOnState, off gives soundColorOffState; SetMusicState and
    /// SetQualityState follow the same rule.
    /// </summary>
    public void SetSfxState()
    {
        bool tState = clGameRefs.pSoundManager.mGetSoundCapabilities();
        if (tState)
        {
            btnSfx.color = soundColorOnState;
        }
        else
        {
            btnSfx.color = soundColorOffState;
        }
    }

    public void SetMusicState()
    {
        bool tState = clGameRefs.pSoundManager.mGetMusicCapabilities();
        if (tState)
        {
            btnMusic.color = soundColorOnState;
        }
        else
        {
            btnMusic.color = soundColorOffState;
        }
    }

    public void SetQualityState()
    {
		// The quality button reuses the sound on/off colours, so it keeps the same look as the
		// sound and music buttons.
		bool tState = clGameRefs.pProfileManager.mGetHighQuality();
		if (tState)
		{
			btnQuality.color = soundColorOnState;
		}
		else
		{
			btnQuality.color = soundColorOffState;
		}
	}

    public void NTF_BACK_BTN_PRESSED()
    {
        // Requests menu index 0 from the menu manager.
        clMenuManager.GetInstance().RequestMenuIndex(0);
    }

    public void NTF_SOUND_BTN()
    {
        mChangeSoundSetting();
    }

    public void NTF_MUSIC_BTN()
    {
        mChangeMusicSetting();
    }

    public void NTF_RESET_TUTORIAL_BTN()
    {
        mChangeTutorialSetting();

        // The confirmation popup is requested only after the flag has been saved by
        // mChangeTutorialSetting.
        clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(0, clLocStrings.cLST_POPUP_TITLE_TUTORIAL[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_WILL_SHOW_NEXT_TIME_PLAY_GAME[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], null, true);
    }

    public void NTF_RESTORE_PURCHASES_BTN()
    {
        mRestorePurchases();
    }

    public void NTF_BTN_NO_ADS()
    {
        pCheatCount = 0;

        // If the connectivity check fails, the handler returns before any purchase starts.
        if (clSubMain.VerifyInternetWithFeedbackPopup() == false)
        {
            return;
        }

        mBuyProduct(clIAPManager.cPRODUCT_NOADS);
    }

	private void mBuyProduct(string aProduct)
    {
        clGameRefs.pIAPManager.mPurchaseProduct(aProduct, mBuyProductCallback);
    }

    void mBuyProductCallback(int aResult, string aProduct)
    {
        // Result 1 refreshes the interface and result 2 shows a transaction-failed popup; any
        // other value is ignored.
        switch (aResult)
        {
            case 1:
                UpdatePurchaseInterface();

                break;
            case 2:
                clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(0, clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty, true);
                break;
        }
    }

    private void mRestorePurchases()
    {
        pCheatCount = 0;

        if (clSubMain.VerifyInternetWithFeedbackPopup() == false)
        {
            return;
        }

        // The callback gets the result code; with 1, the interface is refreshed before the popup
        // announces the restore.
        clGameRefs.pIAPManager.mRestoreTransactions(mRestorePurchasesCallback);
    }

    void mRestorePurchasesCallback(int aResult, string aProduct)
    {
        switch (aResult)
        {
            case 1:

                UpdatePurchaseInterface();

                clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(0, clLocStrings.cLST_POPUP_TITLE_ALERT[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_TRANSACTIONS_HAVE_BEEN_RESTORED[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty, true);
                break;
            case 2:
                clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK(0, clLocStrings.cLST_POPUP_TITLE_ERROR[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[clGameData.pLocalization.pLanguageIdx], clLocStrings.cLST_POPUP_BTN_OK[clGameData.pLocalization.pLanguageIdx], string.Empty, true);
                break;
        }
    }

    public void UpdatePurchaseInterface()
    {
        // The button is only ever hidden here, never shown again, so once no-ads is owned it stays
        // hidden until the menu is rebuilt.
        if (clGameRefs.pProfileManager.mGetNoAds())
        {
            btnNoAds.gameObject.SetActive(false);
        }
    }

    public void NTF_BTN_LANGUAGE()
    {

    }

	public void NTF_QUALITY_BTN()
	{
        // The profile is updated first, then clQualityManager.UpdateQualityToProfiles is called,
        // then the button colour is read back from the profile.
        bool tState = !clGameRefs.pProfileManager.mGetHighQuality();
        clGameRefs.pProfileManager.mSetHighQuality(tState);
        clQualityManager.UpdateQualityToProfiles();
        SetQualityState();
	}
}
