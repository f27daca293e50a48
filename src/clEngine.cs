using UnityEngine;

/// <summary>
/// Central game loop state machine. It moves INIT -&gt; START_GAME -&gt; IDLE, may detour through
/// MANAGE and back to IDLE, and ends in DEAD once the maestro reports STATE_GAME_OVER.
/// </summary>
public class clEngine : MonoBehaviour
{
    public const int STATE_DEAD = -1;
    public const int STATE_INIT = 0;
    public const int STATE_START_GAME = 1;
    public const int STATE_IDLE = 2;
    public const int STATE_MANAGE = 3;


    public const int MANAGE_ACTION_NONE = -1;
    public const int MANAGE_ACTION_MENU = 0;
    public const int MANAGE_ACTION_EVENT = 1;



    bool      pEnabled;


    //------------------------------------------------------

    public clEnemyFactory enemyFactory;
    public clJumper jumper;
    public clMaestro maestro;
    public clEnemyDispenser enemyDispenser;
	

    //THE MOST IMPORTANT VARIABLE IN THE ENGINE: it states the current operation grade both from game loop or from menus
    //make all decisions based on its value all over this file
    public int currentState;
    

    //this variable represents all the modifiers added to track movement per screen width.
    //setting it to 1 will turn the char run at pace of ~ 1sec

    

    public const float DEFAULT_SCROLL_FACTOR = 3.20f;
    /// <summary>
    /// Static, so the value carries across engine instances. That is why Start sets it back to the
    /// default for each new run.
    /// </summary>
    public static float scrollFactor = DEFAULT_SCROLL_FACTOR;

    public float elapsedTime;

    //--------------------------------------------------

    
    //an special request to manage scroll factor
    public float scrollFactorBackup;
    /// <summary>
    /// While this is set, Update overwrites scrollFactor every frame, which also overrides any
    /// temporary factor set through SetTemporaryScrollFactor.
    /// </summary>
    public bool allowScrollFactorManipulator;
    public float scrollFactorManipulator;

    //request flag to priority manage load/save management
    public bool requestStateManageFlag;

    //a definition flag to know what manage action trigger
    public int lauchManageStateAction;




    //number of the current wave
    public static int waveNumber;

    public static int currentPlayerLevelBuffer;
    
    int firstStepsFilled;
    

    bool dumData;


    public static bool tutorialModeActive;


    public static bool MOD_CoinX2;
    public static bool MOD_Magnet;
    public static bool MOD_DoubleDamage;
    public static bool MOD_AmmoCrate;
    public static bool MOD_HeadStartLv1;

    public void mEnabled(bool aEnabled)
    {
        pEnabled = aEnabled;
    }

    public void mChangeCharacter()
    {
    }


    void Awake()
    {
        currentState = STATE_INIT;
    }

    // Use this for initialization
    void Start()
    {   
        pEnabled = true;


        requestStateManageFlag = false;
        lauchManageStateAction = MANAGE_ACTION_NONE;


        // init first steps tutorial
        firstStepsFilled = 0;
        waveNumber = 0;


        scrollFactor = DEFAULT_SCROLL_FACTOR;


        clRoadManager.noPropsMode = false;
        clRoadManager.noFencesMode = false;



        if (tutorialModeActive)
        {
            clNotificationCenter.AddObserver(this, "NTF_SKIP_TUTORIAL");
        }
    }


    /// <summary>
    /// Only one level of backup is kept. Calling this twice before RestoreScrollFactor loses the
    /// original factor.
    /// </summary>
    public void SetTemporaryScrollFactor( float val )
    {
        scrollFactorBackup = scrollFactor;
        scrollFactor       = val;
    }
    /// <summary>
    /// Restores the last value saved by SetTemporaryScrollFactor. If that was never called,
    /// scrollFactorBackup is still 0 and scrolling stops.
    /// </summary>
    public void RestoreScrollFactor()
    {
        scrollFactor = scrollFactorBackup;
    }







    //---
    //MANAGE METHODS
    //---
    public void RequestManageState(int requestedAction)
    {
        //only works if compatible
        if (currentState == STATE_IDLE)
        {
            requestStateManageFlag   = true;
            lauchManageStateAction = requestedAction;
        }
    }

    /// <summary>
    /// Animations are paused before the action runs, and ReturnFromManageState unpauses them. The
    /// two calls must stay paired.
    /// </summary>
    void EnterManageState()
    {
        requestStateManageFlag = false;

        clNotificationCenter.PostNotification(this, "NTF_GLB_PAUSE_ANIMATIONS");

        switch (lauchManageStateAction)
        {
            case MANAGE_ACTION_NONE:
                break;

            case MANAGE_ACTION_MENU:

                //a sample solution for fast GOTO CALLS to parent menu classes
                clGameRefs.pMenuManager.pScript.RequestMenuIndex(4);
                
                break;

            case MANAGE_ACTION_EVENT:

                if (dumData)
                {
                    Debug.Log("ENGINE: entered MANAGE_ACTION_EVENT");
                }

                break;
        }

        currentState = STATE_MANAGE;
    }


    /// <summary>
    /// Must be called from outside the engine. The STATE_MANAGE branch of Update never leaves that
    /// state by itself.
    /// </summary>
    public void ReturnFromManageState()

    {
        switch (lauchManageStateAction)
        {
            case MANAGE_ACTION_NONE:
                break;

            case MANAGE_ACTION_MENU:

                //on game menus this is performed on GameOver
                clGameRefs.pMenuManager.pScript.RequestClearMenu();
                
                break;

            case MANAGE_ACTION_EVENT:

                if (dumData)
                {
                    Debug.Log("ENGINE: exited MANAGE_ACTION_EVENT");
                }
                
                break;
        }


        clNotificationCenter.PostNotification(this, "NTF_GLB_UNPAUSE_ANIMATIONS");
       
        currentState = STATE_IDLE;
    }




    /// <summary>
    /// The notification observer is removed even when it was never added, which happens when
    /// tutorial mode is off.
    /// </summary>
    void FinishObjects()
    {
        clNotificationCenter.RemoveObserver(this, "NTF_SKIP_TUTORIAL");

        jumper.Finish();
        enemyFactory.Finish();
        maestro.Finish();
        enemyDispenser.Finish();
    }

    public void NTF_SKIP_TUTORIAL()
    {
        clGameRefs.pGameManager.mEventTutorialEnd();
    }



    //the most important method: the game loop
    // Update is called once per frame
    void Update()
    {


        // This runs before the pause and enabled checks, so the override applies even while the
        // game is paused.
        if ( allowScrollFactorManipulator )
            scrollFactor = scrollFactorManipulator;




        //the most all over the variables on the game testifies wether it should still be running...
        if (pEnabled && !clGameData.pPaused)
        {
            switch ( currentState )
            {

                //in this state, all default functions are initialized
                case STATE_INIT:
                    //initialization
                    enemyFactory.Init();
                    // Every subsystem is initialised here in a single frame, then START_GAME waits
                    // for the maestro to settle.
                    jumper.Init();
                    maestro.Init();
                    enemyDispenser.Init();
                    elapsedTime = 0.0f;

                    currentState = STATE_START_GAME;
                break;

                case STATE_START_GAME:
                    
                        //test to see if all engine objects are already set
                        elapsedTime += Time.deltaTime;

                        maestro.Process();

                        //wait for the safety time of an half second before requesting any random track
                        if (elapsedTime >= .5f )
                        {
                            // The dispenser starts only after 0.5 s have passed and the maestro is
                            // in STATE_IDLE. Until then the engine stays in START_GAME.
                            if (maestro.currentState == clMaestro.STATE_IDLE)
                            {
                                elapsedTime = 0;


                                if (!tutorialModeActive)
                                    enemyDispenser.StartPatternMode();
                                else
                                    enemyDispenser.StartTutorialMode();




                                currentState = STATE_IDLE;
                            }
                        }

                break;

                case STATE_IDLE:
                    


                    //btw, no task should be made on engine environment at all
                    //each object in charge of with its own needs

                    maestro.Process();
                    jumper.Process();
                    enemyFactory.Process();
                    enemyDispenser.Process();


                    // Game over is checked before the manage request, so a pending manage request
                    // is dropped once the run ends.
                    if (maestro.currentState == clMaestro.STATE_GAME_OVER)
                    {
                        //remove all objects when they are not needed

                        if (dumData)
                        {
                            Debug.Log("ENGINE: GAME OVER!");
                        }

                        // Objects are finished before the state becomes DEAD and the game manager
                        // is notified. In DEAD the maestro, jumper and factory are still
                        // processed, but the dispenser is not.
                        FinishObjects();
                        currentState = STATE_DEAD;


                        enemyDispenser.SendEnemiesUnder();


                        //inform the road manager that game is over
                        clRoadManager.GetInstance().GameOverEvent();

                        clGameRefs.pGameManager.mEventPlayerGameOver();

                        //play effect
                        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_GAME_OVER);
                        

                    }
                    else if (requestStateManageFlag)
                    {
                         
                         EnterManageState();


                        //PRIORITARY ON THE APP GAME LOOP
                        //REQUESTED BY SOME KIND OF EVENT
                        //THIS WILL PAUSE THE GAME LOOP
                        //AND START A MENU CASE TO LOAD/SAVE DATA
                        //FINALLY IT WILL CALL A PROCEDURE TO
                        //RETURN TO THE STATE_IDLE STAGE

                    }

                    break;


                case STATE_MANAGE:
                    switch (lauchManageStateAction)
                    {
                        case MANAGE_ACTION_NONE:
                        break;

                        case MANAGE_ACTION_MENU:
                        break;

                        case MANAGE_ACTION_EVENT:
                        break;
                    }
                break;


                case STATE_DEAD:
                        maestro.Process();

                        jumper.Process();
                        enemyFactory.Process();
                break;
            }

        }

    }

}
