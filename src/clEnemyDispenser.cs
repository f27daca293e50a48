using UnityEngine;

/// <summary>
/// Places a batch of obstacles, coins and now and then a power-up on each road block the maestro
/// asks for, paced by the clLevelDefs tiers.
/// </summary>
public class clEnemyDispenser : MonoBehaviour
{

    public const int COINS_PER_COLUMN = 3;

    private clEnemyFactory enemyFactory;
    private clMaestro maestro;

    private bool patternMode;
    private bool halted;

    private int currentLevel;
    private float levelElapsedTime;

    /// <summary>
    /// True while no obstacle is out on the road.
    /// </summary>
    public bool waveIsCleared
    {
        get { return CountPlacedObstacles() == 0; }
    }

    public void Init()
    {
        enemyFactory = clGameRefs.pEngine.pScript.enemyFactory;
        maestro = clGameRefs.pEngine.pScript.maestro;

        patternMode = false;
        halted = false;
        currentLevel = 0;
        levelElapsedTime = 0.0f;
    }

    public void StartPatternMode()
    {
        patternMode = true;
        clEngine.scrollFactor = clLevelDefs.Levels[currentLevel].defaultScrollFactor;
    }

    public void StartTutorialMode()
    {
        // Batches come as in the first tier, with no tiers after it; the tutorial menu leads the
        // run, and it shows no meters.
        patternMode = false;
        clGameRefs.pMenuManager.pScript.RequestMenuIndex(3);
        maestro.HideMetersCounter();
    }

    public void Process()
    {
        if (patternMode && !halted)
        {
            levelElapsedTime += Time.deltaTime;

            // The last tier stays for the rest of the run.
            if (currentLevel < clLevelDefs.Levels.Length - 1 && levelElapsedTime >= clLevelDefs.Levels[currentLevel].difficultyLevelTimeToLive)
            {
                levelElapsedTime = 0.0f;
                currentLevel++;
                clEngine.scrollFactor = clLevelDefs.Levels[currentLevel].defaultScrollFactor;
            }
        }
    }

    /// <summary>
    /// Places one batch on the road block being spawned; returns whether anything was placed.
    /// </summary>
    public bool EvaluateNextPatternReadyToLoad()
    {
        if (halted)
        {
            return false;
        }

        clLevelDefs.clDifficultyDef level = clLevelDefs.Levels[currentLevel];
        bool[] usedLanes = new bool[clMaestro.NODES_PER_STEP];
        bool placedAny = false;

        // Obstacles: distinct lanes of one step.
        int obstacleStep = Random.Range(0, clMaestro.STEPS_COUNT);
        int obstacleCount = Mathf.Min(level.waveEnemyCount, level.maxEnemyCount - CountPlacedObstacles());
        for (int a = 0; a < obstacleCount; a++)
        {
            clEnemyBase enemy = GetFreeEnemy(typeof(clEnemyBase));
            if (enemy == null)
            {
                break;
            }
            Place(enemy, obstacleStep, PickFreeLane(usedLanes), 0);
            placedAny = true;
        }

        // Coins: a short column on consecutive steps of a free lane.
        int coinLane = PickFreeLane(usedLanes);
        int coinStep = Random.Range(0, clMaestro.STEPS_COUNT - COINS_PER_COLUMN + 1);
        for (int a = 0; a < COINS_PER_COLUMN; a++)
        {
            clEnemyBase coin = GetFreeEnemy(typeof(clCoin));
            if (coin == null)
            {
                break;
            }
            Place(coin, coinStep + a, coinLane, 0);
            placedAny = true;
        }

        // Now and then a power-up of a random type on another free lane.
        if (Random.Range(0, 4) == 0)
        {
            clEnemyBase powerUp = GetFreeEnemy(typeof(clPowerUp));
            if (powerUp != null)
            {
                Place(powerUp, Random.Range(0, clMaestro.STEPS_COUNT), PickFreeLane(usedLanes), -1);
                placedAny = true;
            }
        }

        return placedAny;
    }

    public void Halt()
    {
        halted = true;
    }

    /// <summary>
    /// Sends every placed enemy back to the factory and empties the road blocks' lists.
    /// </summary>
    public void SendEnemiesUnder()
    {
        for (int a = 0; a < enemyFactory.enemyArray.Length; a++)
        {
            if (enemyFactory.enemyArray[a].isPlaced)
            {
                enemyFactory.enemyArray[a].ParentRoadIsGone();
            }
        }

        clRoadBlock[] roadBlocks = clRoadManager.GetInstance().roadBlocks;
        for (int a = 0; a < roadBlocks.Length; a++)
        {
            roadBlocks[a].ClearEnemyList();
        }
    }

    public void Finish()
    {
        Halt();
    }



    void Place(clEnemyBase enemy, int step, int lane, int param)
    {
        enemy.isPlaced = true;
        maestro.PlaceEnemyAtNode(enemy.GUID, maestro.GetNodeIndex(maestro.GetStepIdAtRelativePosition(step), lane), param);
    }

    int PickFreeLane(bool[] usedLanes)
    {
        int lane;
        do
        {
            lane = Random.Range(0, clMaestro.NODES_PER_STEP);
        }
        while (usedLanes[lane]);

        usedLanes[lane] = true;
        return lane;
    }

    // An obstacle is a plain clEnemyBase; coins and power-ups are their own types.
    clEnemyBase GetFreeEnemy(System.Type type)
    {
        for (int a = 0; a < enemyFactory.enemyArray.Length; a++)
        {
            clEnemyBase enemy = enemyFactory.enemyArray[a];
            if (!enemy.isPlaced && enemy.GetType() == type)
            {
                return enemy;
            }
        }
        return null;
    }

    int CountPlacedObstacles()
    {
        int count = 0;
        for (int a = 0; a < enemyFactory.enemyArray.Length; a++)
        {
            clEnemyBase enemy = enemyFactory.enemyArray[a];
            if (enemy.isPlaced && enemy.GetType() == typeof(clEnemyBase))
            {
                count++;
            }
        }
        return count;
    }

}
