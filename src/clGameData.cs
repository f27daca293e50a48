/*
 * Keeps the game's shared state in static fields: run score, tokens, multiplier and frenzy
 * counters, run flags, player and localization data, and the global pause flag. clGameManager
 * calls mReset before each run and during its reset sequence, and its pause handler writes
 * pPaused. Both clEngine.Update and clGameManager.Update skip their work while pPaused is true.
 */
using UnityEngine;

public class clGameData {
    public const string cLANGUAGE_CODE_ENGLISH = "en";
    public const string cLANGUAGE_CODE_PORTUGUES = "pt";
    public const string cLANGUAGE_CODE_FRENCH = "fr";
    public const string cLANGUAGE_CODE_CHINESE = "zh";
    

    public static int cLANGUAGE_IDX_EN = 0;
    public static int cLANGUAGE_IDX_PT = 1;
    /// <summary>
    /// These indices are static ints rather than constants, so they can be reassigned at run time.
    /// </summary>
    public static int cLANGUAGE_IDX_BR = 2;
    public static int cLANGUAGE_IDX_FR = 3;
    /// <summary>
    /// cLANGUAGE_LAST_IDX below copies this value once, at type initialization, so a later change
    /// to this field does not update it.
    /// </summary>
    public static int cLANGUAGE_IDX_CN = 4; // (Increase by adding languages + 1)

    /// <summary>
    /// Last entry index into game language supported languages
    /// </summary>
    public static int cLANGUAGE_LAST_IDX = cLANGUAGE_IDX_CN; 
    public enum enGameQuality { Null, Low, Med, High };
    public enum enGameStart { Null, Tutorial, Normal };
	
	public struct stProperties {
        public int pScore;
        public int pTokens;
		public int pMultiplier;
        public stFrenzy pFrenzy;
        
		/// <summary>
		/// A struct constructor must assign every field, so pFrenzy is filled field by field from
		/// aFrenzy.
		/// </summary>
		public stProperties( int aScore, int aTokens, int aMultiplier, stFrenzy aFrenzy )
		{
			pScore      = aScore;
            pTokens     = aTokens;
			pMultiplier = aMultiplier;
            pFrenzy.pStage = aFrenzy.pStage;
            pFrenzy.pCount = aFrenzy.pCount;
			pFrenzy.pMode = aFrenzy.pMode;
		}
	}
	
	public struct stFrenzy {
		public int pStage;
		public int pCount;

		public bool pMode;
        
        public stFrenzy( int aStage, int aCount, bool aMode )
        {
        	pStage = aStage;
        	pCount = aCount;
        	pMode = aMode;
        }
    }
    
    
    
    public struct stGame {
        public enGameStart pStart;
        public bool pRunning;
        public bool pActive;
        public bool pRated;
        public bool pPaused;
    }
    
    public struct stLocalization {
        public string pCountry;
        public string pLanguage;
        public int pLanguageIdx;
    }

	public struct stPlayer
	{
		public float pIdleTime;
		public int pSide;
		public Vector3 pPosition;
		public float pSpeed;
		public int pDirection;
		public bool pPerfectLanding;
	}

	public static bool pPaused = false;
   	public static enGameQuality pQuality = enGameQuality.High;
	/// <summary>
	/// The multiplier starts at 1 because it scales gains, while score, tokens and frenzy start at
	/// zero.
	/// </summary>
	public static stProperties pProperties = new stProperties(0, 0, 1, new stFrenzy(0, 0, false));
    public static stGame pGame;
    public static stPlayer pPlayer;
    public static stLocalization pLocalization;

    



    /// <summary>
    /// mReset replaces pProperties and pGame with fresh structs and leaves pPlayer and
    /// pLocalization untouched. After this call pGame.pActive is true, pRunning is false and pStart
    /// is Null.
    /// </summary>
    public static void mReset()
    {
        pPaused = false;
        pProperties = new stProperties();
        pGame = new stGame();
        pGame.pActive = true;

        pProperties.pScore = 0;
        pProperties.pTokens = 0;
        // A default struct leaves the multiplier at 0, so it is set to 1 here. The other
        // assignments restate zeros.
        pProperties.pMultiplier = 1;
        pProperties.pFrenzy.pStage = 0;
        pProperties.pFrenzy.pCount = 0;
        pProperties.pFrenzy.pMode = false;
    }
    
    /// <summary>
    /// Initialize default game definitions:
    /// 1. Set preferred language if new game
    /// </summary>
    public static void mInitiate()
    {    
        // On a new profile only the stored preference is set before returning, so pLanguageIdx
        // keeps its default of 0, which matches cLANGUAGE_IDX_EN.
        if(clGameRefs.pProfileManager.pDataExists == false)
        {
            // Default to English on a new profile
            clGameRefs.pProfileManager.mSetPrefsLanguage( cLANGUAGE_IDX_EN );
            return;
        }

        // Current language setting
        pLocalization.pLanguageIdx = clGameRefs.pProfileManager.mGetPrefsLanguage();
    }
}
