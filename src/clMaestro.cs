/*
 * Runs the round's flow and the ladder of steps. Init caches references, builds STEPS_COUNT step
 * objects from stepsPrefab and sets the empty-road pacing; the first Process call then flattens
 * each step's nodes into nodesArray and moves to STATE_IDLE. In IDLE it mirrors
 * clJumper.metersCount into txtMeters and either, once the runner's willDie is set, halts the
 * dispenser, hides the counter and waits for the runner to reach DEAD before STATE_GAME_OVER, or
 * loads enemy patterns when the static road-block flag is raised. Every frame each step's Process
 * runs, in any state.
 */
using UnityEngine;

public class clMaestro : MonoBehaviour
{

    public const float MIN_SCREEN_Y_PERCENT = 0.2f;


    public const int STATE_INIT = -1;


    public const int STATE_IDLE = 0;
    public const int STATE_WAIT_PLAYER_GONE = 1;
    public const int STATE_WAIT_ENEMIES_GONE = 2;
    public const int STATE_GAME_OVER = 333;




    public int currentState;





    public const int STEPS_COUNT = 9;
    public const int NODES_PER_STEP = 7;

    public GameObject stepsPrefab;
    public clStep[] stepsArray;
    public clNode[] nodesArray;

    public static Vector3[] stepPositions;



    private clEnemyFactory enemyFactory;
    private clJumper jumper;
    private clEnemyDispenser enemyDispenser;




    float elapsedTime;



    bool firstRun;

    int emptyRoadCounter;
    int emptyRoadTarget;

    public clMenuPositionComponent metersPivot;
    public TextMesh txtMeters;

    int lastMetersCount = -1;



    public static Vector3 GetStepPositionForIndex(int idx)
    {
        // Steps sit 2 units apart in z, starting 8 past clRoadManager.roadBirthZ; with roadBirthZ
        // 0, indices 0 to 8 give z = 8, 10 and so on up to 24.
        return new Vector3(0.0f, 0.0f, (clRoadManager.roadBirthZ + 8) + 2 * idx);
    }

    void GenerateLadder()
    {
        stepPositions = new Vector3[STEPS_COUNT];

        for (int a = 0; a < STEPS_COUNT; a++)
        {
            // stepPositions holds the same offsets as the steps' local positions; it is static, so
            // each Init overwrites it.
            stepPositions[a] = GetStepPositionForIndex(a);
        }



        stepsArray = new clStep[STEPS_COUNT];

        //instantiate the step prefabs
        for (int a = 0; a < STEPS_COUNT; a++)
        {
            GameObject tempObj = (GameObject) GameObject.Instantiate(stepsPrefab);
            tempObj.name = "Step " + a;

            tempObj.transform.parent = transform;
            tempObj.transform.localPosition = GetStepPositionForIndex(a);

            clStep t = tempObj.GetComponent<clStep>();
            if (t)
            {
                stepsArray[a] = t;

                stepsArray[a].id = a;
                stepsArray[a].currentIndex = a;
                stepsArray[a].currentState = clStep.eStepState.IDLE;
            }
            else
            {
                // Stops at the first copy lacking clStep, leaving that slot and the rest null.
                Debug.Log("ERROR: Unable to step at index: " + a);
                break;
            }

        
        }




    }


	/// <summary>
	/// Flattens the steps into one array of 63 nodes, where a node's worldId is step × 7 + local
	/// id, matching GetNodeIndex; step 2, node 3 becomes 17. Needs every step present with at least
	/// NODES_PER_STEP nodes.
	/// </summary>
	public void SetupLadderNodes()
	{
        //get the total nodes
        nodesArray = new clNode[STEPS_COUNT * NODES_PER_STEP];

        //assemble the global array of nodes
        int worldIdx = 0;
        for (int a = 0; a < STEPS_COUNT; a++)
        {
            for (int b = 0; b < NODES_PER_STEP; b++)
            {
                nodesArray[worldIdx] = stepsArray[a].nodeArray[b];
                nodesArray[worldIdx].localId = b;
                nodesArray[worldIdx].worldId = worldIdx;

                worldIdx++;
            }
        }

    }



	// Use this for initialization
    public void Init()
    {
        enemyFactory = clGameRefs.pEngine.pScript.enemyFactory;
        jumper = clGameRefs.pEngine.pScript.jumper;
        enemyDispenser = clGameRefs.pEngine.pScript.enemyDispenser;

        firstRun = true;

        GenerateLadder();

        if (clEngine.tutorialModeActive)
        {
            emptyRoadTarget = 0;
            
        }
        else
        {
            emptyRoadTarget = 1;
        }
        
        
        // The counter starts equal to the target so the first road block loads a batch. Outside
        // tutorial mode, with target 1, loads then alternate: load, skip, load.
        emptyRoadCounter = emptyRoadTarget;
        
        currentState = STATE_INIT;


    }






    public void DecrementEmptyRoad()
    {
        // The target never drops below 1 here, so with the 0 or 1 that Init sets the call changes
        // nothing.
        if (emptyRoadTarget > 1)
        {
            emptyRoadTarget--;
        }
    }
	
    public void Finish()
    {

    }


    public void NotifyEnemyHasBeenKilled(int enemyID)
    {

    }











    public void Process()
    {

        switch (currentState)
        {
		
            case STATE_INIT:
                SetupLadderNodes();
                elapsedTime = 0.0f;
                // Clearing the flag here drops any request made before the first Process.
                roadBlockSpawnFlag = false;

                currentState = STATE_IDLE;
                break;


            case STATE_IDLE:

                    // lastMetersCount starts at -1 so the text is written on the first IDLE frame
                    // even at 0 meters.
                    if (lastMetersCount != clJumper.metersCount)
                    {
                        lastMetersCount = clJumper.metersCount;
                        txtMeters.text = clJumper.metersCount.ToString();
                    }

                    //control who dies first
					if (jumper.willDie)
					{

						enemyDispenser.Halt();


						//kill the meters on the screen

						metersPivot.SpringToHiddenPosition(0.0f);

						currentState = STATE_WAIT_PLAYER_GONE;
					}
					else
					{


                        if (roadBlockSpawnFlag)
                        {
                            if (emptyRoadCounter >= emptyRoadTarget)
                            {
                                emptyRoadCounter = 0;
                                LoadEnemyBatchOnRoadBlock();
                            }
                            else
                            {
                                emptyRoadCounter++;
                            }
                        }
                        // Cleared on each IDLE frame while the runner is alive, whether or not a
                        // batch loaded, so several requests within one frame count once.
                        roadBlockSpawnFlag = false;

                    }
				break;



            case STATE_WAIT_PLAYER_GONE:

                    // DEAD follows 0.5 s after DYING or 1 s after EXPLOSION begins, so game over
                    // trails the hit by that much.
                    if ( jumper.currentState == clJumper.ePlayerState.DEAD)
					{
                        currentState = STATE_GAME_OVER;
                    }


                break;

            case STATE_WAIT_ENEMIES_GONE:

				if (enemyDispenser.waveIsCleared)
				{
					currentState = STATE_GAME_OVER;
				}

				break;

        }


		

			//process any generics
		for (int a = 0; a < STEPS_COUNT; a++)
		{
			stepsArray[a].Process();
		}



    }


	public void NotifyPlayerIsDeadAndGone()
	{
		
		// Jumps to game over from any state, without waiting for the runner to reach DEAD.
		currentState = STATE_GAME_OVER;
	}



    public int GetNodeIndex(int stepID, int nodeLocalId)
    {
        return stepID * NODES_PER_STEP + nodeLocalId;
    }



    /// <summary>
    /// Linear search by currentIndex; returns -1 and logs when no step has that position. After
    /// GenerateLadder each step's currentIndex equals its id.
    /// </summary>
    public int GetStepIdAtRelativePosition(int relativeStepPosition)
    {
        for (int a = 0; a < STEPS_COUNT; a++)
        {
            if(stepsArray[a].currentIndex == relativeStepPosition)
            {
                return stepsArray[a].id;
            }
        }

        Debug.Log("ERROR: Unable to get the step ID from the given relative step position of: " + relativeStepPosition );
        return -1;

    }


    public void PlaceEnemyAtNode(int enemyID, int targetNode, int param)
    {
        // enemyID indexes enemyFactory.enemyArray directly; targetNode and param pass unchanged to
        // StartEnemy.
        enemyFactory.enemyArray[enemyID].StartEnemy(targetNode, param);

    }

    /// <summary>
    /// Static so RequestLoadNextEnemyBatch can raise it without a reference; only the IDLE state
    /// consumes it.
    /// </summary>
    static bool roadBlockSpawnFlag = false;




    public static void RequestLoadNextEnemyBatch()
    {
        // Tutorial mode takes requests too: Init sets its target so a batch loads on every road block.
        roadBlockSpawnFlag = true;
    }


	public void LoadEnemyBatchOnRoadBlock()
	{
		enemyDispenser.EvaluateNextPatternReadyToLoad();
	}




    public void HideMetersCounter()
    {
        metersPivot.SpringToHiddenPosition(0.0f);
    }


}
