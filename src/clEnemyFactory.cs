using UnityEngine;

/// <summary>
/// The pool of obstacles, coins and power-ups. Each one's GUID is its index in enemyArray.
/// </summary>
public class clEnemyFactory : MonoBehaviour
{

    public class eEnemyTypeIDs
    {
        // The runner as a damage source.
        public const int PLANE_ID = 0;
    }

    public clEnemyBase[] enemyArray;

    public void Init()
    {
        for (int a = 0; a < enemyArray.Length; a++)
        {
            enemyArray[a].GUID = a;
            enemyArray[a].Init();
        }
    }

    public void Process()
    {
        for (int a = 0; a < enemyArray.Length; a++)
        {
            if (enemyArray[a].isPlaced)
            {
                enemyArray[a].Process();
            }
        }
    }

    public void Finish()
    {
        for (int a = 0; a < enemyArray.Length; a++)
        {
            enemyArray[a].Finish();
        }
    }

}
