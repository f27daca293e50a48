/*
 * Drives the player runner as a small state machine held in currentState, advanced once per frame
 * by Process, which another object calls after Init. Awake caches the road manager, input manager
 * and transform; Start subscribes to notifications and Finish removes them. Each Process call
 * reads touch or mouse input into touchDelta, counts meters while running, runs the current
 * state's per-frame work (steering, explosion arc, death timers) and then the trip slide.
 * Collision callbacks set willDie or isTripping and request states, while clMaestro polls willDie
 * and currentState and reads the static metersCount.
 */
using UnityEngine;

public class clJumper : MonoBehaviour
{

    /// <summary>
    /// Compared by name only in this class. DYING is pinned to 5, so TRIP and EXPLOSION take 6 and
    /// 7 and DEAD is 333; IDLE, INIT and RUN are 0, 1 and 2.
    /// </summary>
    public enum ePlayerState
    {
        IDLE,
        INIT,

        RUN,

        DYING = 5,
        TRIP,
        EXPLOSION,

        DEAD = 333,
    }

    public const string cPREFAB_PLAYERS_PATH = "Game/Players/";
    /// <summary>
    /// Bounds for the local x position, applied both by steering in RUN and by the sideways trip
    /// slide, so neither can push the runner outside -9..19.
    /// </summary>
    public const float cPLAYER_MIN_X = -9.0f;
    public const float cPLAYER_MAX_X = 19.0f;

    /// <summary>
    /// The steering step per frame is touchDelta.x × deltaTime × cDELTA_MULTIPLIER, clamped to
    /// ±cMAX_DELTA_X. Example: a 300 pixel drag at 60 fps gives 300 × 0.0167 × 0.2 ≈ 1.0, clamped
    /// to 0.6 units that frame.
    /// </summary>
    public const float cMAX_DELTA_X = 0.6f;
    public const float cDELTA_MULTIPLIER = 0.2f;


    /// <summary>
    /// Changed through RequestState, which runs the old state's exit step first; Init is the one
    /// place that assigns it directly.
    /// </summary>
    public ePlayerState currentState;


    public bool DEBUG_DumpStateData;
    /// <summary>
    /// Process checks this each frame, clears it and then requests DEBUG_requestedState, so one
    /// toggle causes exactly one transition.
    /// </summary>
    public bool DEBUG_changeState;
    public ePlayerState DEBUG_requestedState;
    public bool DEBUG_infiniteRun;

    public clEnemyDispenser enemyDispenser;
    public clEnemyFactory enemyFactory;
    private clMaestro maestro;

    /// <summary>
    /// Set by NotifyEnemyOfContact or NotifyExplosion and not cleared in this class; once true,
    /// every later damage or trip notification returns early and Process skips the trip slide.
    /// </summary>
    public bool willDie;
    /// <summary>
    /// Restarted whenever DYING or EXPLOSION is entered; Process moves to DEAD after 0.5 s of DYING
    /// or 1.0 s of EXPLOSION.
    /// </summary>
    public float dyingElapsedTime;

    /// <summary>
    /// pTransform is moved and tilted for steering, while thePlayer gets the visible yaw, the
    /// explosion motion and any attached particles.
    /// </summary>
    public GameObject thePlayer;
    public Transform pTransform;
    public clRoadManager roadManager;

    public clInputManager inputManager;

    public SpriteRenderer theShadow;


    public bool isTripping;
    /// <summary>
    /// Trip progress from 0 to 1, advanced by deltaTime × scrollFactor × 2, so a trip lasts 0.5 /
    /// scrollFactor seconds; at a scroll factor of 2 that is 0.25 s.
    /// </summary>
    public float tripInterpolationValue;
    public Vector3 tripImpactPoint;
    /// <summary>
    /// -1 when the runner is left of the impact point and +1 otherwise, a tie included, so the
    /// slide moves away from the obstacle.
    /// </summary>
    public float tripDogeDirection;
    /// <summary>
    /// Starts at 4 on entering TRIP and halves each frame; the slide moves 0.4 × tripForce per
    /// frame, so 1.6, 0.8, 0.4 and so on, summing toward 3.2 units at most.
    /// </summary>
    public float tripForce;


    /// <summary>
    /// Checked by both damage notifications but not by NotifyStaticCollision, so an invincible
    /// runner can still trip.
    /// </summary>
    public bool isInvincible;


    //Explosion
    Vector3 explosionVector;
    /// <summary>
    /// explosionVector is a unit direction on the ground plane; explosionForce starts at 10 and is
    /// multiplied by 0.98 each frame, so the push fades over the one-second flight.
    /// </summary>
    float explosionForce;
    float explosionInterpolationValue;



    //the raw meters count
    public float metersCounterElapsedTime = 0.0f;
    /// <summary>
    /// Static so clMaestro can read it without a reference; it is zeroed in Awake, not in Init.
    /// </summary>
    public static int metersCount;

    //sound
    float soundRunElapsedTime;


    static float lastVoiceTimeStamp;
    static int lastVoiceEvent;



    #region movement

    public Vector2 touchDownPos;
    /// <summary>
    /// Measured from where the current press began, not from the previous frame, so holding a
    /// finger still after a drag keeps steering in that direction.
    /// </summary>
    public Vector2 touchDelta;

    /// <summary>
    /// hasInput is this frame's press; hadInputLastFrame marks a press already in progress, which
    /// separates a new press from a held one.
    /// </summary>
    public bool hadInputLastFrame;
    public bool hasInput;

    public float movementDeltaX;

    /// <summary>
    /// Starts at 0, which matches neither -1 nor 1, so the first steering frame always counts as a
    /// change of direction.
    /// </summary>
    public int lastDeltaDirection;

    /// <summary>
    /// Cooldown for the turn sound, reset to 0.5 s when one plays and counted down only on frames
    /// with input in RUN.
    /// </summary>
    public float lastTurnSoundElapsedTime;

    #endregion

    /// <summary>
    /// Runs before Init, which relies on the inputManager fetched here; metersCount is static, so
    /// creating a new runner also resets the shared count.
    /// </summary>
    void Awake()
    {
        //get local refs
        roadManager = clRoadManager.GetInstance();
        inputManager = this.GetComponent<clInputManager>();


        //cache some stuff
        pTransform = gameObject.transform;


        //force some reset
        metersCount = 0;
    }

    public void Init()
    {



        // Input is reset before anything else so the first Process call sees no stale press.
        inputManager.Init();

        InitSideMoveInput();


        //grab refs
        enemyDispenser = clGameRefs.pEngine.pScript.enemyDispenser;
        // These references come from the engine object; a missing one is only logged.
        enemyFactory = clGameRefs.pEngine.pScript.enemyFactory;

        maestro = clGameRefs.pEngine.pScript.maestro;


        //report errors
        if (enemyDispenser == null)
        {
            Debug.Log("ERROR: Jumper was unable to retrieve enemy dispenser.");
        }

        if (enemyFactory == null)
        {
            Debug.Log("ERROR: Jumper was unable to retrieve enemy factory.");
        }




        // Assigned directly rather than through RequestState, so no exit step of the previous
        // state runs; Process then waits in INIT until the maestro reports STATE_IDLE.
        currentState = ePlayerState.INIT;




        //clear some important flags
        isTripping = false;

        // Only the trip flags are cleared here; willDie, tripForce and movementDeltaX keep their
        // values.
        tripInterpolationValue = 0.0f;

        //reset meters
        metersCounterElapsedTime = 0.0f;
        soundRunElapsedTime = 0.0f;

        lastVoiceEvent = -1;
        lastVoiceTimeStamp = Time.time;



        //play run sound
        clGameRefs.pSoundManager.mPlaySound(clSoundManager.eSFXSounds.RUN, true);
    }



    /// <summary>
    /// The notification center is given method names as strings; Finish removes the same three
    /// names.
    /// </summary>
    void Start()
    {
        //event wireup
        clNotificationCenter.AddObserver(this, "NTF_GLB_PAUSE_ANIMATIONS");
        clNotificationCenter.AddObserver(this, "NTF_GLB_UNPAUSE_ANIMATIONS");

        clNotificationCenter.AddObserver(this, "NTF_HUD_TOGGLE");


    }

    /// <summary>
    /// Not a Unity message, so whoever tears down the runner must call it to undo the registrations
    /// made in Start.
    /// </summary>
    public void Finish()
    {
        //event un-wireup
        clNotificationCenter.RemoveObserver(this, "NTF_GLB_PAUSE_ANIMATIONS");
        clNotificationCenter.RemoveObserver(this, "NTF_GLB_UNPAUSE_ANIMATIONS");

        clNotificationCenter.RemoveObserver(this, "NTF_HUD_TOGGLE");
    }


    void InitSideMoveInput() 
    {
        hadInputLastFrame = false;
        hasInput = false;
        touchDelta = Vector2.zero;

    }


    /// <summary>
    /// Builds touchDelta from the first touch or, on desktop while Fire1 is held, from the mouse,
    /// which takes priority over a touch in the same frame.
    /// </summary>
    void HandleSideMoveInput()
    {
        hasInput = false;
        bool didReceiveInput  = false;
        Vector2 currentTouchPos = Vector3.zero;
        

        if (Input.touchCount > 0)
        {
            currentTouchPos = Input.touches[0].position;
            didReceiveInput = true;
        }

        if (SystemInfo.deviceType == DeviceType.Desktop && Input.GetButton("Fire1"))
        {
            currentTouchPos = Input.mousePosition;
            didReceiveInput = true;
        }



        if (didReceiveInput)
        {
            hasInput = true;
        }


        //new touch
        if (!hadInputLastFrame)
        {
            // On the first frame of a press only the start point is stored; touchDelta keeps the
            // zero left by the last release, so steering begins one frame later.
            if (hasInput)
            {
                touchDownPos = currentTouchPos;
                hadInputLastFrame = true;
            }
            else
            {

            }
        }
        else //stil holds touch
        {

            if (hasInput)
            {
                hadInputLastFrame = true;
                // Example: a press that began at x = 100 and is now at x = 250 gives touchDelta.x
                // = 150, which RUN turns into a rightward step.
                touchDelta = currentTouchPos - touchDownPos;
            }
            else
            {
                // Releasing clears the delta so a later press cannot inherit the previous drag.
                hadInputLastFrame = false;
                touchDelta = Vector2.zero;
            }

        }
    }
    



    //Requests a change in state
    public void RequestState(ePlayerState theState)
    {

        if (DEBUG_DumpStateData)
        {
            Debug.Log("Requesting STATE: " + theState);
        }


        // The exit step always runs on the old state, even when the same state is requested again;
        // re-requesting RUN stops and then restarts scrolling.
        ClearPreviousState();
        currentState = theState;


        switch (currentState)
        {
            case ePlayerState.IDLE:
                //do nothing
                break;

            case ePlayerState.INIT:
                //do nothing
                break;

            case ePlayerState.RUN:

                if (DEBUG_DumpStateData)
                {
                    Debug.Log("State TO Run");
                }

                
                
                // Scrolling starts only on entering RUN; it stops on leaving RUN while not
                // tripping, or on entering EXPLOSION.
                roadManager.StartScrolling();

                break;

            case ePlayerState.TRIP:


                if (DEBUG_DumpStateData)
                {
                    Debug.Log("State TO Trip");
                }



                // Reset on every trip so each slide starts at full strength.
                tripForce = 4.0f;

                tripInterpolationValue = 0.0f;


                break;

            case ePlayerState.EXPLOSION:


                theShadow.enabled = false;
                
                
                
                dyingElapsedTime = 0.0f;
                
                roadManager.StopScrolling();
                
                explosionInterpolationValue = 0.0f;

                break;

            case ePlayerState.DYING:


                if (DEBUG_DumpStateData)
                {
                    Debug.Log("State TO Die");
                }


                // Only the timer is set; the road is stopped, if at all, by ClearPreviousState
                // when RUN is left.
                dyingElapsedTime = 0.0f;

                break;

            case ePlayerState.DEAD:
                //do nothing
                break;


            default:
                break;
        }


    }

    public void ClearPreviousState()
    {

        switch (currentState)
        {


            case ePlayerState.IDLE:
                //do nothing
                break;

            case ePlayerState.INIT:
                //do nothing
                break;

            case ePlayerState.RUN:

                if (DEBUG_DumpStateData)
                {
                    Debug.Log("Cleared Run");
                }

                // Only RUN has an exit step that does work beyond logging.
                if (!isTripping)
                {
                    roadManager.StopScrolling();
                }
                break;

            case ePlayerState.TRIP:
                if (DEBUG_DumpStateData)
                {
                    Debug.Log("Cleared Trip");
                }

                break;

            case ePlayerState.EXPLOSION:

                break;

            case ePlayerState.DYING:
                if (DEBUG_DumpStateData)
                {
                    Debug.Log("Cleared DIE");
                }
                break;

            case ePlayerState.DEAD:
                //do nothing
                break;


            default:
                break;
        }
    }




    /// <summary>
    /// Input is read before the state switch uses touchDelta, and the trip slide runs after the
    /// switch so a finished trip can return the runner to RUN in the same frame.
    /// </summary>
    public void Process()
    {





        if (DEBUG_changeState)
        {
            DEBUG_changeState = false;
            RequestState(DEBUG_requestedState);
        }



        //collect input first
        inputManager.Process();
        HandleSideMoveInput();







        //process meters
        if (currentState == ePlayerState.RUN && !clEngine.tutorialModeActive)
        {
            // Meters follow scroll-scaled time, one per 0.5 units; at a scroll factor of 2 that is
            // one every 0.25 s, four per second.
            metersCounterElapsedTime += Time.deltaTime * clEngine.scrollFactor;
            if (metersCounterElapsedTime >= 0.5f)
            {
                // Reset to zero rather than reduced by 0.5, so the overshoot is dropped and at
                // most one meter counts per frame.
                metersCounterElapsedTime = 0.0f;
               
                clGameData.pProperties.pScore++;
               

                metersCount++;
            }
        }



        switch (currentState)
        {
            case ePlayerState.INIT:

                // The maestro leaves its own INIT state on its first Process, after setting up the
                // ladder nodes, so the runner starts only after that.
                if (clGameRefs.pEngine.pScript.maestro.currentState == clMaestro.STATE_IDLE)
                {
                    RequestState(ePlayerState.RUN);
                }


                break;

            case ePlayerState.IDLE:
                //do nothing

                break;

            case ePlayerState.RUN:




                // In tutorial mode the runner cannot steer, and movementDeltaX does not decay
                // either.
                if (!clEngine.tutorialModeActive)
                {

                    if (hasInput)
                    {
                        float multiplier = touchDelta.x * Time.deltaTime * cDELTA_MULTIPLIER;
                        multiplier = Mathf.Clamp(multiplier, -cMAX_DELTA_X, cMAX_DELTA_X);
                        
                        movementDeltaX = multiplier;
                        
                        float move = pTransform.localPosition.x + multiplier;
                        // Second clamp: the resulting position stays in the runner's x range, and
                        // at the edge the excess step is lost.
                        move = Mathf.Clamp(move, cPLAYER_MIN_X, cPLAYER_MAX_X);




                        pTransform.localPosition = new Vector3(move, pTransform.localPosition.y, pTransform.localPosition.z);



                        // localRotation.y is a quaternion component, not an angle. The next line
                        // sets only a rotation about x, so that component reads 0 on later frames
                        // and rot becomes a tenth of the step: a step of 0.6 gives rot 0.06.
                        float rot = Mathf.Lerp(pTransform.localRotation.y, multiplier, 0.1f);


                        pTransform.localRotation = Quaternion.Euler(rot, 0, 0);



                        // Scaled by 100 for the visible yaw: rot 0.06 turns thePlayer 6 degrees,
                        // while pTransform tilts only 0.06 degrees about x.
                        thePlayer.transform.localRotation = Quaternion.Euler(0, rot * 100.0f, 0);




                        lastTurnSoundElapsedTime -= Time.deltaTime;






                        //handle turns
                        int deltaDirection = (multiplier < 0) ? -1 : 1;

                        // A step of exactly 0 counts as direction 1. When the direction flips a
                        // turn sound plays unless one played within the last 0.5 s; the new
                        // direction is stored either way.
                        if (deltaDirection != lastDeltaDirection)
                        {
                            
                            if (lastTurnSoundElapsedTime <= 0)
                            {
                                // Random.Range with integer bounds excludes the upper bound,
                                // giving 0, 1 or 2, so one of the three sound entries starting at
                                // TURN_A.
                                clGameRefs.pSoundManager.mPlaySound(clSoundManager.eSFXSounds.TURN_A + Random.Range(0,3));
                                lastTurnSoundElapsedTime = 0.5f;
                            }
                            
                            lastDeltaDirection = deltaDirection;
                        }

                    }
                    else
                    {
                        //decay
                        movementDeltaX *= 0.9f;
                    }
                }


                break;

            case ePlayerState.TRIP:
                //this is not represented on this update, but rather on the other one right below
                break;

            case ePlayerState.EXPLOSION:



                thePlayer.transform.Translate(explosionVector * Time.deltaTime * explosionForce);


                //the curve
                if (explosionInterpolationValue < 1.0f)
                {
                    // Grows at one unit per second and is capped at 1, so the arc lasts one
                    // second.
                    explosionInterpolationValue += Time.deltaTime * 1.0f;
                    if (explosionInterpolationValue > 1.0f)
                    {
                        explosionInterpolationValue = 1.0f;
                    }
                }

                // A tent curve: height rises linearly from 0 to 2 over the first half and back to
                // 0 over the second. Examples: 0.25 gives 1.0, 0.5 gives 2.0, 0.75 gives 1.0, 1.0
                // gives 0.
                var yVal = (explosionInterpolationValue <= 0.5f) ? Mathf.Lerp(0.0f, 2.0f, explosionInterpolationValue * 2.0f) : Mathf.Lerp(0.0f, 2.0f, 2.0f - explosionInterpolationValue * 2.0f);
                // Sets the world y outright, replacing any vertical movement from the Translate
                // above.
                thePlayer.transform.position = new Vector3(thePlayer.transform.position.x, yVal, thePlayer.transform.position.z);



                //decay movement
                explosionForce *= 0.98f;



                dyingElapsedTime += Time.deltaTime;

                // DEAD waits for the whole one-second arc, so the runner is back on the ground.
                if (dyingElapsedTime > 1.0f)
                {
                    RequestState(ePlayerState.DEAD);
                }

                break;
                
                
            case ePlayerState.DYING:



                dyingElapsedTime += Time.deltaTime;

                // DYING waits half a second before DEAD, which clMaestro polls for.
                if (dyingElapsedTime > 0.5f)
                {
                    RequestState(ePlayerState.DEAD);
                }

                break;

            case ePlayerState.DEAD:
                //nothing else to process
                break;

        }





        //process any state that must behave independent from the above
        if (willDie)
        {
            // Once the runner is doomed, the trip slide and the run sound timer below are skipped
            // for every later frame.
            return;
        }
        else
        {
            

            bool allowMoveX = true;




            /************************* HANDLE STATIC COLLISION (TRIP) *******************************/

            if (isTripping)
            {
                // The slide runs whenever isTripping is set, apart from the state switch above,
                // where TRIP does nothing.
                bool shouldFinishTrip = false;
                
                
                //update interp value
                tripInterpolationValue += Time.deltaTime * clEngine.scrollFactor * 2.0f;
                
                // Example at a scroll factor of 1: after 0.5 s the value reaches 1, is capped
                // there, and the trip ends this frame after one last slide step.
                if (tripInterpolationValue >= 1.0f)
                {
                    tripInterpolationValue = 1.0f;

                    shouldFinishTrip = true;
                }

                float tripMag2d = tripForce *0.4f;  
                tripForce *= 0.5f;
                
                // Example: tripForce 4 and direction -1 move the runner 1.6 units left this frame,
                // then 0.8, then 0.4.
                float move = pTransform.localPosition.x + tripMag2d * tripDogeDirection;

                move = Mathf.Clamp(move, cPLAYER_MIN_X, cPLAYER_MAX_X);
                
                pTransform.localPosition = new Vector3(move, transform.localPosition.y, transform.localPosition.z);

                if (shouldFinishTrip)
                {
                    
                    
                    isTripping = false;
                    
                    
                    if (!willDie)
                    {
                        // Going back to RUN calls StartScrolling again on a road that kept
                        // scrolling during the trip.
                        RequestState(ePlayerState.RUN);
                    }

                }



                allowMoveX = false;
                
            }



            if (allowMoveX)
            {
            }





        }




        soundRunElapsedTime -= Time.deltaTime;
        if (soundRunElapsedTime < 0.0f)
        {
            soundRunElapsedTime = 0.3f;
        }

    }



    /// <summary>
    /// Fatal contact with an enemy. willDie is set before any state change, so repeat hits and
    /// trips arriving afterwards return early.
    /// </summary>
    public void NotifyEnemyOfContact(float damageVal, int factoryType)
    {

        if (isInvincible)
        {
            return;
        }

        if (willDie)
        {
            return;
        }




        willDie = true;


        clGameRefs.pSoundManager.mPlaySound(clSoundManager.eSFXSounds.BLOOD_EXPLO);
        clGameRefs.pSoundManager.mStopSound(clSoundManager.eSFXSounds.RUN);


        // Attached to thePlayer at a local offset 1.5 units up, so the effect follows the body.
        mFireParticle(clGameDefs.cPARTICLE_PLAYER_BLOOD_EXPLOSION, new Vector3(0, 1.5f, 0), true);

        // From RUN this stops the road unless tripping, and starts the 0.5 s DYING timer.
        RequestState(ePlayerState.DYING);

        clGameRefs.pMainCamera.pScript.Shake(0.5f);
    }



    /// <summary>
    /// Fatal explosion near the runner; same guards as enemy contact, but it also knocks the body
    /// away from impactPoint before requesting EXPLOSION.
    /// </summary>
    public void NotifyExplosion(Vector3 impactPoint, float damageVal, int factoryType)
    {

        if (isInvincible)
        {
            return;
        }

        if (willDie)
        {
            return;
        }


        willDie = true;



        explosionVector = (thePlayer.transform.position - impactPoint);
        // The vertical part is dropped and z made non-negative. Example: player (2,0,5) and impact
        // (0,0,8) give (2,0,-3), then (2,0,3), normalized to about (0.555, 0, 0.832).
        explosionVector = new Vector3(explosionVector.x, 0, Mathf.Abs(explosionVector.z));
        explosionVector.Normalize();
        // Set here because entering EXPLOSION resets only the timer and the arc, not the force.
        explosionForce = 10;
        

        
        mFireParticle(clGameDefs.cPARTICLE_PLAYER_BLOOD_EXPLOSION, new Vector3(0, 1.5f, 0), true);



        
        RequestState(ePlayerState.EXPLOSION);
        

        clGameRefs.pMainCamera.pScript.Shake(0.5f);
    }




    /// <summary>
    /// Guarded by willDie, so a trip cannot switch the state away from DYING or EXPLOSION.
    /// </summary>
    public void NotifyStaticCollision(Vector3 impactPoint)
    {
        if (willDie)
        {
            return;
        }

        // Set before RequestState(TRIP) so ClearPreviousState sees it and keeps the road scrolling
        // when RUN is left.
        isTripping = true;
        tripImpactPoint = impactPoint;

        
        if (pTransform.position.x < impactPoint.x)
        {
            tripDogeDirection = -1.0f;
        }
        else
        {
            tripDogeDirection = 1.0f;
        }
        
        // A new trip during a trip restarts it: tripForce returns to 4 and progress to 0.
        RequestState(ePlayerState.TRIP);

        clGameRefs.pMainCamera.pScript.Shake(0.2f);
    }





    public void NTF_GLB_PAUSE_ANIMATIONS()
    {


    }

    public void NTF_GLB_UNPAUSE_ANIMATIONS()
    {


    }



    /// <summary>
    /// Loads a particle prefab by name from Resources under cPREFAB_PARTICLE_PATH and instantiates
    /// it; an empty name does nothing.
    /// </summary>
    protected void mFireParticle(string aParticle, Vector3 aPosition, bool aLocal)
    {
        if (aParticle.Length > 0)
        {
            GameObject newParticle;
            string path = clGameDefs.cPREFAB_PARTICLE_PATH + aParticle;
            newParticle = Instantiate(Resources.Load(path)) as GameObject;

            // The cast yields null when the instance is not a GameObject, and then nothing is set
            // up.
            if (newParticle != null)
            {

                newParticle.name = aParticle;

                // With aLocal false the particle goes under the engine at a world position; with
                // true it goes under thePlayer and aPosition is a local offset.
                if (!aLocal)
                {
                    //add the particle to the engine
                    newParticle.transform.parent = clGameRefs.pEngine.pTransform;
                    newParticle.transform.position = aPosition;
                }
                else
                {
                    if (aLocal)
                    {
                        newParticle.transform.parent = (thePlayer.transform);
                        newParticle.transform.localPosition = aPosition;
                    }

                }

            }

        }

    }




    /// <summary>
    /// Any trigger collider carrying clEnemyBase is told it took zero damage of the PLANE_ID type;
    /// the runner's own death comes through the Notify methods, not from here.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        clEnemyBase tempEnemy = other.GetComponent<clEnemyBase>();


        if (tempEnemy)
        {
            if (!willDie)
            {
                tempEnemy.NotifyTakeDamage(0.0f, clEnemyFactory.eEnemyTypeIDs.PLANE_ID, 0);
            }
            else
            {
                tempEnemy.NotifyTakeDamage(0.0f, clEnemyFactory.eEnemyTypeIDs.PLANE_ID, 0);

            }
        }
        else
        {

        }


    }
}
