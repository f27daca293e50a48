/*
 * Defines per-level difficulty settings as a plain data class and a fixed table of eight
 * instances, Level0 to Level7, gathered into the Levels array in that order. Nothing here selects
 * or advances a level; the table only stores values for other code to read.
 */
using UnityEngine;

public class clLevelDefs {



	public const float cDIFFICULTY_CHANGE_TIME_GAP = 0.0f;
	public const float cSTATIC_MOTION_SPEED = 1.0f;

	/// <summary>
	/// Holds one level's settings; the constructor copies its eleven arguments into the fields of
	/// the same names, in declaration order, with no checks or defaults.
	/// </summary>
	public class clDifficultyDef
	{
	
		public float difficultyLevelTimeToLive;
		
		
		public float minTimeToNewEnemy;
		public float rangeTimeToNewEnemy;
		
		public int maxEnemyCount;
		public int minEnemyLevelAllowed;
		public int maxEnemyLevelAllowed;

		public bool allowBoss;
		public float bossTimeInterval;
		public int maxBossAppear;

		public float defaultScrollFactor;

		public int waveEnemyCount;

		 
	
		public clDifficultyDef(float difficultyLevelTimeToLive,
                               float minTimeToNewEnemy,
                               float rangeTimeToNewEnemy,
                               int maxEnemyCount,
                               int minEnemyLevelAllowed,
                               int maxEnemyLevelAllowed,
                               bool allowBoss,
                               float bossTimeInterval,
                               int maxBossAppear,
		                       float defaultScrollFactor,
                               int waveEnemyCount)
		{
            this.difficultyLevelTimeToLive = difficultyLevelTimeToLive;

            this.minTimeToNewEnemy = minTimeToNewEnemy;
            this.rangeTimeToNewEnemy = rangeTimeToNewEnemy;

            this.maxEnemyCount = maxEnemyCount;
            this.minEnemyLevelAllowed = minEnemyLevelAllowed;
            this.maxEnemyLevelAllowed = maxEnemyLevelAllowed;
            
			this.allowBoss = allowBoss;
			this.bossTimeInterval = bossTimeInterval;
			this.maxBossAppear = maxBossAppear;

			this.defaultScrollFactor = defaultScrollFactor;

			this.waveEnemyCount = waveEnemyCount;


        }


	}



	//  time to difficulty change   time gap between enemies    time gap randomness     min top max enemies on screen       min enemy level    max enemy level
	public static clDifficultyDef Level0 = new clDifficultyDef(  6.0f,                       0.3f,                       1.0f,                   0,                 100,                 100,              false,          0.0f,                 1,        1.5f,         1);
    /// <summary>
    /// The header names only the first six columns; the remaining five are allowBoss,
    /// bossTimeInterval, maxBossAppear, defaultScrollFactor and waveEnemyCount. Level0 stands apart
    /// with maxEnemyCount 0 and an enemy level range of 100 to 100, while Level1 has
    /// rangeTimeToNewEnemy 0 and maxEnemyCount 2.
    /// </summary>
    public static clDifficultyDef Level1 = new clDifficultyDef(  8.0f,                       2.0f,                       0.0f,                   2,   0,              1,                false,          0.0f,                 1,        1.6f,         2);
    /// <summary>
    /// Levels 2 to 7 share waveEnemyCount 3 and an enemy level range of 0 to 1; from Level3 on only
    /// maxEnemyCount (4 to 8) and defaultScrollFactor (1.8 to 2.5) change. No level allows a boss.
    /// </summary>
    public static clDifficultyDef Level2 = new clDifficultyDef( 16.0f,                       0.5f,                       0.1f,                   3,   0,              1,                false,          0.0f,                 1,        1.7f,         3);
    public static clDifficultyDef Level3 = new clDifficultyDef( 16.0f,                       0.3f,                       0.2f,                   4,   0,              1,                false,          0.0f,                 1,        1.8f,         3);
    public static clDifficultyDef Level4 = new clDifficultyDef( 16.0f,                       0.3f,                       0.2f,                   5,   0,              1,                false,          0.0f,                 1,        2.0f,         3);
    public static clDifficultyDef Level5 = new clDifficultyDef( 16.0f,                       0.3f,                       0.2f,                   6,   0,              1,                false,          0.0f,                 1,        2.1f,         3);
    public static clDifficultyDef Level6 = new clDifficultyDef( 16.0f,                       0.3f,                       0.2f,                   7,   0,              1,                false,          0.0f,                 1,        2.2f,         3);
    public static clDifficultyDef Level7 = new clDifficultyDef( 16.0f,                       0.3f,                       0.2f,                   8,   0,              1,                false,          0.0f,                 1,        2.5f,         3);



    /// <summary>
    /// Static initializers run in textual order, so this array must stay below Level0 to Level7;
    /// placed above them it would hold nulls. Its elements are the same objects as the named
    /// fields, so a change made through either is seen through both.
    /// </summary>
    public static clDifficultyDef[] Levels = {Level0, Level1, Level2, Level3, Level4, Level5, Level6, Level7};

}
