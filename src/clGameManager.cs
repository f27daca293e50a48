/*
 * Runs the application-level flow through the pPrgCtrl state machine, which Update steps once per
 * frame while the manager is enabled and the game is not paused. The MainMenu phase fades the menu
 * and starts a run. The Start phase fades into play. The GameOver phase waits for an interstitial
 * ad or a timeout. The Reset phase fades out, resets the shared data, destroys the engine, and
 * then jumps to the target stored in pResetTarget. Public event methods, called from the engine
 * and from menus, set pResetGame, pResetTarget and pPrgCtrl to trigger these phases. State is
 * shared with other objects through clGameData and clGameRefs.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

//ENGINE MENTIONS THE CENTRAL OBJECTS TO CONTROL THE GAME LOOP
//THIS LOOP DETERMINES THE CONTROL OF THE APPLICATION ON THE TEMPLATE SCENE (once, the game contains only one scene)
//MANAGED BY CLGAME MANAGER, THIS CLASS WILL CALL THE OTHER CLASSES AS THE LOOP ACCEPTS



public class clGameManager : MonoBehaviour {
    /// <summary>
    /// Measured in seconds of pDelayCounter in mGameOver. If an interstitial is still not loaded by
    /// then, the game over menu opens without it.
    /// </summary>
    private const float cGAMEOVER_TIMEOUT_INTERSTITIAL = 12f;
    /// <summary>
    /// While the interstitial is not loaded, a popup without buttons appears once this many seconds
    /// have passed.
    /// </summary>
    private const float cGAMEOVER_TIMEOUT_POPMSG       = 2f;

    
    struct stResults {
        public float  pTimeout;
        public int    pMenuIdx;
        public void mSetUp(float aTimeout, int aMenuIdx) { pTimeout = aTimeout; pMenuIdx = aMenuIdx; }
    }
    enum enMenuCtrl      { Null, FadeIn, Idle, FadeOut };
    /// <summary>
    /// Update dispatches on this value. Idle, Game and Null do nothing per frame.
    /// </summary>
    enum enPrgCtrl       { Null, Idle, Start, MainMenu, Game, GameOver, Reset };
    /// <summary>
    /// Reset runs FadeOut, then ResetData, then DestroyObjs, and then jumps to pResetTarget, which
    /// is MainMenu, PlayLevel, Shop or Custom.
    /// </summary>
    enum enResetGame     { Null, FadeOut, ResetData, DestroyObjs, MainMenu, PlayLevel, Shop, Custom };
    enum enStartSeq      { Null, FadeIn, Enter, PlayerControl };

    bool          pEnabled;
    
  
    enPrgCtrl     pPrgCtrl;
    enStartSeq    pStartSeq;
    enResetGame   pResetGame, pResetTarget;
    enMenuCtrl    pMainMenu;
    stResults     pGameResults;
    /// <summary>
    /// 0 means no popup is showing. Any other value is the popup id needed later to dismiss it.
    /// </summary>
    int           pPopUpInterID;
    /// <summary>
    /// Accumulates pDeltaTime during GameOver and starts again at 0 in mInitiate and
    /// mEventPlayerGameOver.
    /// </summary>
    float         pDelayCounter;
 
    /// <summary>
    /// Captured only on frames that pass the enabled and not-paused check, so paused frames add no
    /// time.
    /// </summary>
    float         pDeltaTime;

    bool        pPaused;

    bool pTutorial;

    /// <summary>
    /// The menu index that the Custom reset step opens. It is set by mEventPlayerCustom.
    /// </summary>
    int pResetCustom;
    
    /// <summary>
    /// </summary>
    void mDestroyTapdaq()
    {
    }



    /// <summary>
    /// Create the game engine
    /// </summary>
    void mCreateEngine()
    {
        // Instantiates the Engine prefab from Resources and renames the instance so it does not
        // carry the "(Clone)" suffix that Unity appends.
        GameObject  lObject = GameObject.Instantiate(Resources.Load(clGameDefs.cPREFAB_ENGINE_NAME)) as GameObject;
        lObject.name = clGameDefs.cPREFAB_ENGINE_NAME;
        
        // Each run gets a new holder. mHoldersDestroy destroys its object and nulls this reference
        // during a reset.
        clGameRefs.pEngine = new clGenericHolder<clEngine>();
        clGameRefs.pEngine.mAssign(ref lObject);
    }
    
    /// <summary>
    /// </summary>
    void mCreateMainMenu()
    {
        // The first call finds the scene object named MenuManager and initializes it. Later calls
        // reuse it, advance the theme and request menu 0.
        if (clGameRefs.pMenuManager == null)
        {
            //Create a new menu manager
            GameObject mm = GameObject.Find("MenuManager");
            clGameRefs.pMenuManager = new clGenericHolder<clMenuManager>();
            clGameRefs.pMenuManager.mAssign(ref mm);
            clGameRefs.pMenuManager.pScript.Initialize();
        }
        else
        {
            clThemeManager.GetInstance().NextTheme();

            clGameRefs.pMenuManager.pScript.RequestMenuIndex(0);
        }


        
    }


    /// <summary>
    /// Same as mCreateMainMenu, except that later calls open menu 5 and leave the theme unchanged.
    /// </summary>
    void mCreateMainMenuGoShop()
    {
        if (clGameRefs.pMenuManager == null)
        {
            //Create a new menu manager
            GameObject mm = GameObject.Find("MenuManager");
            clGameRefs.pMenuManager = new clGenericHolder<clMenuManager>();
            clGameRefs.pMenuManager.mAssign(ref mm);
            clGameRefs.pMenuManager.pScript.Initialize();
        }
        else
        {
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(5);
        }
    }


    /// <summary>
    /// </summary>
    void mHoldersEnabled(bool aEnable)
    {
    }
    
    /// <summary>
    /// </summary>
    void mHoldersDestroy()
    {
        // Only the engine is destroyed here. The other references in clGameRefs are left in place.
        if(clGameRefs.pEngine != null) { Destroy(clGameRefs.pEngine.pObject); clGameRefs.pEngine = null; }
    }
    
    /// <summary>
    /// </summary>
    public void mSetPause( bool aPaused )
    {
        pPaused = aPaused;
        // Writing the shared flag halts both this Update and clEngine.Update. Setting timeScale to
        // 0 also freezes anything driven by deltaTime.
        clGameData.pPaused = pPaused;

        Time.timeScale = (pPaused) ? 0 : 1.0f;

        clGameRefs.pSoundManager.mPause(pPaused);

        if (pPaused)
        {
            // Index 4 is the same menu that clEngine opens for MANAGE_ACTION_MENU.
            clGameRefs.pMenuManager.pScript.RequestMenuIndex(4); //paused menu index
        }
        else
        {
            clGameRefs.pMenuManager.pScript.RequestDisableMenuCamera();
            clGameRefs.pMenuManager.pScript.RequestClearMenu();
        }
    }
	
    void mGameCenterPostScore()
    {
        // Posts the score stored in the profile, not the live run score. mEventPlayerGameOver
        // stores the run score before calling this.
        long score = clGameRefs.pProfileManager.mGetScore();
        string boardIdentifier = "SCORE";

        clGameCenterWrapper.pInstance.mReportScore(score, boardIdentifier);
    }

    /// <summary>
    /// </summary>
    void mInitiate()
    {   
        // Clears the delay and returns every sub-state to Null. Each caller sets the next phase
        // immediately afterward.
        pDelayCounter   = 0;
        pStartSeq       = enStartSeq.Null;
        pResetGame      = enResetGame.Null;
        pMainMenu       = enMenuCtrl.Null;
        pPrgCtrl        = enPrgCtrl.Null;
        
    }

    void mMainMenu()  {
        switch(pMainMenu)  {
            // Each fade step calls clScreenFader.mFade every frame and advances only when it
            // returns false. After FadeIn the menu stays Idle until an event sets FadeOut.
            case enMenuCtrl.FadeIn:             if(clScreenFader.mFade(-10, Color.white, 1, 0, 0.25f, true) == false)  pMainMenu = enMenuCtrl.Idle;  break;
            case enMenuCtrl.Idle:               break;
            case enMenuCtrl.FadeOut:
                // Once the fade-out finishes, menu control is cleared and mPlayGame starts the
                // run.
                if ( clScreenFader.mFade(-10,  Color.white, 0, 1, 0.25f, false)==false) { pMainMenu = enMenuCtrl.Null; mPlayGame(); }

                break;
        }
    }
    
    void mPlayGame()  {
        // Data is reset before the engine is created, so the new run starts at score 0 with
        // multiplier 1.
        clGameData.mReset();
        clGameData.pGame.pStart = (!pTutorial) ? clGameData.enGameStart.Normal : clGameData.enGameStart.Tutorial;
        mCreateEngine();
        pStartSeq = enStartSeq.FadeIn;
        pPrgCtrl = enPrgCtrl.Start;
    }
    
    public void mMenuPlay()  {
        // When the profile asks for the tutorial, the flag is cleared and saved, so a later
        // mMenuPlay reads false unless the flag is set again.
        pTutorial = clGameRefs.pProfileManager.mGetTutorial();
        clGameData.pGame.pStart = (pTutorial) ? clGameData.enGameStart.Tutorial : clGameData.enGameStart.Normal;

        if (pTutorial)
        {
            clGameRefs.pProfileManager.mSetTutorial(false);
            clGameRefs.pProfileManager.mSaveData();
            clGameRefs.pMenuManager.pScript.RequestClearMenu();

            clEngine.tutorialModeActive = true;
        }
        else
        {
            clGameRefs.pMenuManager.pScript.RequestClearMenu();
            // A tutorial left through the pause menu leaves the flag set.
            clEngine.tutorialModeActive = false;
        }

        // This only has an effect while pPrgCtrl is MainMenu, because mMainMenu is what runs the
        // fade-out and then calls mPlayGame.
        pMainMenu = enMenuCtrl.FadeOut;
    }
    
    void mStartSequence()  {
        switch(pStartSeq)  {
            // pRunning turns true when the fade-in completes. On the next frame, PlayerControl
            // hands control to the Game phase.
            case enStartSeq.FadeIn:             if(clScreenFader.mFade(-10, Color.white, 1, 0, 0.25f, true) == false)  { clGameData.pGame.pRunning = true; pStartSeq = enStartSeq.PlayerControl; } break;
            case enStartSeq.PlayerControl:      pStartSeq = enStartSeq.Null;  pPrgCtrl = enPrgCtrl.Game;  break;
        }
    }
    

    
    void mResetGame()  {
        switch(pResetGame)  {
            case enResetGame.FadeOut:           
                // Runs once the fade-out completes: it turns off the death background, clears the
                // menu and then moves to ResetData.
                if(clScreenFader.mFade(-10, Color.white, 0, 1, 0.25f, false) == false) { clGameRefs.pMainCamera.pScript.SetDeathBackgroundState(false); clGameRefs.pMenuManager.pScript.RequestClearMenu(); mHoldersEnabled(false); pResetGame = enResetGame.ResetData;  } break;
            case enResetGame.ResetData:         clGameData.mReset(); clGameRefs.pMainCamera.pScript.mReset(); clGameRefs.pCurvedManager.mReset(); pResetGame = enResetGame.DestroyObjs; break;
            // Destroys the engine and forces a garbage collection. The target step then runs on
            // the next frame.
            case enResetGame.DestroyObjs:       mHoldersDestroy(); System.GC.Collect(); pResetGame = pResetTarget; break;
            case enResetGame.MainMenu:          mInitiate(); mCreateMainMenu(); pMainMenu = enMenuCtrl.FadeIn; pPrgCtrl = enPrgCtrl.MainMenu; break;
            // mPlayGame builds a fresh engine and enters the Start phase.
            case enResetGame.PlayLevel:         mInitiate(); mPlayGame(); break;
            case enResetGame.Shop:              mInitiate(); mCreateMainMenuGoShop(); pMainMenu = enMenuCtrl.FadeIn; pPrgCtrl = enPrgCtrl.MainMenu; break;
            // Unlike the other targets, this step skips mInitiate and opens the stored menu index.
            case enResetGame.Custom:            clGameRefs.pMenuManager.pScript.RequestMenuIndex(pResetCustom); pMainMenu = enMenuCtrl.FadeIn;  pPrgCtrl = enPrgCtrl.MainMenu; break;
        }
    }
    
    /// <summary>
    /// Waits 0.5 s, then handles the interstitial if one is requested. For example, if the ad never
    /// loads, the popup appears at 2 s and the game over menu opens at 12 s. If the ad loads, it is
    /// shown and the phase becomes Idle.
    /// </summary>
    void mGameOver()  {
        pDelayCounter += pDeltaTime;
        if(pDelayCounter >= .5f)  {
            if(clGameRefs.pAdManager.pRequest.pInterstitial == true)  {
                if(clGameRefs.pAdManager.mIsInterstitialLoaded()==true)  { clGameRefs.pAdManager.mShowInterstitial(); pPrgCtrl = enPrgCtrl.Idle; }
                else {
                    if((pDelayCounter >= cGAMEOVER_TIMEOUT_POPMSG) && (pPopUpInterID == 0)) 
                        pPopUpInterID = clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupNoButtons(8, string.Empty, string.Empty,  string.Empty, false, 0);
                    
                     if(pDelayCounter >= cGAMEOVER_TIMEOUT_INTERSTITIAL) 
                        mRequestGameOverMenu();
                }
            }
            else mRequestGameOverMenu();
        }
    }
    
    /// <summary>
    /// Dismisses the waiting popup if one is up, opens menu 2, and sets pPrgCtrl to Null, which
    /// stops all per-frame work.
    /// </summary>
    void mRequestGameOverMenu() {
        if(pPopUpInterID > 0) {
            clGameRefs.pMenuManager.pScript.pPopupManager.RequestDismissPopUp(pPopUpInterID);
            pPopUpInterID = 0;
        }
        clGameRefs.pMenuManager.pScript.RequestMenuIndex(2);
        pPrgCtrl = enPrgCtrl.Null;
    }
    
    /// <summary>
    /// Called by engine, disables engine, request DialogSeg
    /// </summary>
    public void  mShowGameResults()  {
        // Acts only after the interstitial path has left the phase Idle and the run has stopped.
        // It does nothing if menu 2 is already active.
        if(pPrgCtrl == enPrgCtrl.Idle && !clGameData.pGame.pRunning)  {
            if(clGameRefs.pMenuManager.pScript.activeSubMenuIndex != 2) { mRequestGameOverMenu(); }
        }
        
    }
    
    /// <summary>
    /// </summary>
    public void  mStart()  {
        // Shows the banner ad, builds the main menu and starts its fade-in.
        clGameRefs.pAdManager.mShowBanner();
        
        //Run the menu
        mCreateMainMenu();
        pMainMenu = enMenuCtrl.FadeIn;
        pPrgCtrl = enPrgCtrl.MainMenu;
    }
    
    /// <summary>
    /// EVENT DISTRIBUTORS
    /// </summary>

    public void mEventPlayerCustom(int aValue)
    {
        // Saves the profile, then resets into the Custom step, which opens menu pResetCustom.
        pResetCustom = aValue;

        clGameRefs.pAdManager.mAvaliate();
        clGameRefs.pProfileManager.mSaveData();
        pResetGame = enResetGame.FadeOut;
        pResetTarget = enResetGame.Custom;
        pPrgCtrl = enPrgCtrl.Reset;
    }

    public void mEventPlayerGameOver()  
    {
        clGameData.pGame.pRunning = false;
        
        // A tutorial game over skips scoring and restarts play through a reset.
        if(clGameData.pGame.pStart == clGameData.enGameStart.Tutorial)  {
            pResetGame = enResetGame.FadeOut;
            pResetTarget = enResetGame.PlayLevel;
            pPrgCtrl = enPrgCtrl.Reset;
        }
        else  {
            clGameRefs.pAdManager.mAvaliate();
            clGameRefs.pProfileManager.mSetScore(clGameData.pProperties.pScore);
            // The token count is captured before this run's tokens are added, so the game over
            // screen can compare the old total with the new one.
            clSubGameOver.oldStarCount = clGameRefs.pProfileManager.mGetShopTokens();
            clGameRefs.pProfileManager.mAddShopTokens(clGameData.pProperties.pTokens);
            clGameRefs.pProfileManager.mSaveData();
            mGameCenterPostScore();

            // Clearing the popup id and delay before entering GameOver makes the 0.5 s, 2 s and 12
            // s checks count from this moment.
            pGameResults.mSetUp(8, 2);
            pPopUpInterID = 0;
            pDelayCounter = 0;
            pPrgCtrl = enPrgCtrl.GameOver;

        }
    }

  
    
    public void  mEventBtMenu() {
		// Unpausing comes first because Update skips every frame while paused, so the reset would
		// never advance. Disabling the engine stops its loop during the fade.
		mSetPause(false);
		clGameRefs.pEngine.pScript.mEnabled(false);
		pResetGame = enResetGame.FadeOut;
		pResetTarget = enResetGame.MainMenu;
		pPrgCtrl = enPrgCtrl.Reset;
    }


    public void mEventBtShop()
    {
       
        mSetPause(false);
        clGameRefs.pEngine.pScript.mEnabled(false);
        pResetGame = enResetGame.FadeOut;
        pResetTarget = enResetGame.Shop;
        pPrgCtrl = enPrgCtrl.Reset;
    }
    
    public void  mEventBtPlayAgain() {
        // Both cleared so the replay after the tutorial runs in pattern mode and ends as a normal run.
        clEngine.tutorialModeActive = false;
        pTutorial = false;
		pResetGame = enResetGame.FadeOut;
		pResetTarget = enResetGame.PlayLevel;
		pPrgCtrl = enPrgCtrl.Reset;
    }
    
   

    public void  mEventBtContinue() {
		// Only unpauses. mSetPause(false) clears the pause menu and restores timeScale.
		mSetPause(false);

 
    }
    
    public void  mEventBtRetry() {
		mSetPause(false);
		clGameRefs.pEngine.pScript.mEnabled(false);
		pResetGame = enResetGame.FadeOut;
		pResetTarget = enResetGame.PlayLevel;
		pPrgCtrl = enPrgCtrl.Reset;
    }

    //this button ignite the tutorial mode from the main menu
    //mEventBtTutorial X mEventBtPlayAgain
    //first is only accessible from main menu
    //second is only accessible after a game over in the tutorial stage
    public void mEventBtTutorial()
    {
        // Sets the tutorial flags directly and leaves the profile unchanged. The fade-out then
        // leads to mPlayGame with pStart set to Tutorial.
        pTutorial = true;
        clEngine.tutorialModeActive = true;
        clGameData.pGame.pStart = clGameData.enGameStart.Tutorial;

        clGameRefs.pMenuManager.pScript.RequestClearMenu();

        pMainMenu = enMenuCtrl.FadeOut;
    }


    public void mEventTutorialEnd()
    {

        // Reached through clEngine's NTF_SKIP_TUTORIAL handler. Clearing both flags makes the
        // following PlayLevel reset start a normal run.
        clGameData.pGame.pRunning = false;

        clEngine.tutorialModeActive = false;
        pTutorial = false;
        pResetGame = enResetGame.FadeOut;
        pResetTarget = enResetGame.PlayLevel;
        pPrgCtrl = enPrgCtrl.Reset;
    }


    void Awake()
    {
        // Registered in Awake, so NTF_PAUSE toggles pause for as long as this object exists.
        clNotificationCenter.AddObserver(this, "NTF_PAUSE");
    }
    
    // Use this for initialization
    void Start () {
        // Registers itself for other classes to use. pPrgCtrl stays Null, so nothing runs until
        // mStart sets a phase.
        clGameRefs.pGameManager = transform.GetComponent<clGameManager>();
        pEnabled = true;
        pPrgCtrl = enPrgCtrl.Null;
    }
    
    // Update is called once per frame
    void Update () {
        if(pEnabled && !clGameData.pPaused)  {
            pDeltaTime = Time.deltaTime;
            switch(pPrgCtrl)  {
                case enPrgCtrl.Idle:            break;
                case enPrgCtrl.MainMenu:        mMainMenu();        break;
                case enPrgCtrl.Start:           mStartSequence();   break;
                case enPrgCtrl.Game:            break;
                case enPrgCtrl.GameOver:        mGameOver();        break;
                case enPrgCtrl.Reset:           mResetGame();       break;
            }
        }
    }
    public void NTF_PAUSE(clNotification aNotification) {
        // Each notification flips the pause state, so two posts in a row cancel each other.
        mSetPause(!pPaused);
    }
}
