/*
 * Holds the game's compile-time definitions and a few statics: application identity, virtual
 * screen size and target frame rate, Resources prefab paths and names, music and sound indices,
 * particle names, element type ids, and a struct that describes one element. Other classes read
 * these values directly. clGameManager.mCreateEngine loads cPREFAB_ENGINE_NAME, and clEngine plays
 * cSOUND_GAME_OVER when a run ends. Changing a string here changes which asset a loader looks for.
 * Changing an index changes which clip or track a sound call picks.
 */
using UnityEngine;

///Game Defs
///Add definitions for this project
public class clGameDefs {

    public const int cAPP_ID = 30;

    public const string cVERSION = "1.0.0";
    public const string cAPP_NAME = "Xmas Santa Mad Sleigh Run";
    public const string cAPP_COPYRIGHT = "copyright (c) 2017 calvora (v" + cVERSION + ")";

    /// <summary>
    /// The virtual resolution is portrait: 768 wide by 1024 high.
    /// </summary>
    public const int cSCREEN_VIRTUAL_WIDTH = 768;
    public const int cSCREEN_VIRTUAL_HEIGHT = 1024;
    public const float cASPECT_RATIO = 0.7496617f;
    public const int cTARGET_FRAME_RATE = 60;

    public const int cNUMBER_PRODUCTS = 16;

    public const int cSCORE_MULTIPLIER = 10;
    public const int cDEFAULT_TIME_COUNTER = 30;

    public const string cRATE_APP_URL_IOS = "https://itunes.apple.com/app/idYOUR_APP_ID";
    public const string cRATE_APP_URL_ADR = "market://details?id=YOUR_PACKAGE_ID";

    public const string cCALVORA_FACEBOOK = "https://www.facebook.com/calvora";
    public const string cCALVORA_GOOGLE_PLUS = "https://plus.google.com/000000000000000000000/posts";
    public const string cCALVORA_TWITTER = "https://twitter.com/Calvora";
    public const string cCALVORA_WEB_SITE = "http://www.calvora.example";

	//means an empty state/request/result/etc
	public const int cGAME_ELEMENT_NULL = -1;


	//defines instance type for engine
	public const int cGAME_ELEMENT_BALL = 0;
	/// <summary>
	/// Particle types use 100, which keeps them apart from element ids that start at 0.
	/// cGAME_ELEMENT_NULL (-1) stands for an empty state, request or result.
	/// </summary>
	public const int cGAME_ELEMENT_PARTICLE = 100;
	public const string cTAG_PLAYER = "Player";

	//path to find the pattern to instance the game playfield
    public const string cPREFAB_PLAYFIELD_PATH = "Playfield";
    /// <summary>
    /// The playfield prefab's path and name are the same string, so the prefab sits at the
    /// Resources root.
    /// </summary>
    public const string cPREFAB_PLAYFIELD_NAME = "Playfield";
	public const string cPREFAB_MENU_MAIN = "Menus/MenuMain";
    public const string cPREFAB_MENU_PAUSED = "Menus/MenuPaused";
	

    /// <summary>
    /// The path ends in a slash, so appending a manager name below gives a full path. For example,
    /// appending SoundManager gives Managers/SoundManager.
    /// </summary>
    public const string cPREFAB_MANAGER_PATH = "Managers/";

    public const string cPREFAB_MANAGER_PROFILE_NAME = "ProfileManager";
    public const string cPREFAB_MANAGER_GAME_NAME = "GameManager";
    public const string cPREFAB_MANAGER_SOUND_NAME = "SoundManager";
    public const string cPREFAB_MANAGER_AD_NAME = "AdManager";
    public const string cPREFAB_MANAGER_IAP_NAME = "IAPManager";
    public const string cPREFAB_MANAGER_NEWS_NAME = "NewsManager";

    public const string cPREFAB_HUD_NAME = "HUD";
    /// <summary>
    /// clGameManager.mCreateEngine passes this name to Resources.Load and also assigns it as the
    /// instance name.
    /// </summary>
    public const string cPREFAB_ENGINE_NAME = "Engine";



    /// <summary>
    /// Music ids 0 to 2 pair, in the same order, with the three music asset names below.
    /// </summary>
    public const int cMUSIC_MENU = 0;
    public const int cMUSIC_GAME = 1;
    public const int cMUSIC_BOSS = 2;

    public const string cMUSIC_NAME_MENU = "00_Music_Menu";
    public const string cMUSIC_NAME_GAME = "01_Music_Game";
    public const string cMUSIC_NAME_BOSS = "02_Music_Boss";
	

	//sound fx defs

	//audioclips

    public const int cSOUND_CLICK_TAP = 0;
    /// <summary>
    /// clEngine plays this clip when the maestro reports game over.
    /// </summary>
    public const int cSOUND_GAME_OVER = 1;
    public const int cSOUND_CRASH = 2;
    public const int cSOUND_SNOW_LOOP = 3;
    public const int cSOUND_TURN_1 = 4;
    public const int cSOUND_TURN_2 = 5;
    public const int cSOUND_TURN_3 = 6;


    //particles
    public const string cPREFAB_PARTICLE_PATH   = "Particles/PAR_";
    public const string cPARTICLE_NULL                  = "";
    public const string cPARTICLE_BULLET_IMPACT         = "BulletImpact";
    public const string cPARTICLE_EXPLOSION_MEDIUM      = "Explosion_Medium";
    public const string cPARTICLE_EXPLOSION_BIG         = "Explosion_Big";
    public const string cPARTICLE_BLOOD_SHOT            = "BloodShot";
    public const string cPARTICLE_PLAYER_BLOOD_EXPLOSION = "PlayerBloodExplosion";
    public const string cPARTICLE_MENU_REWARD_COLLECT    = "MenuRewardCollect";
    public const string cPARTICLE_COLLECT_COIN           = "CollectCoin";

    public const string cPARTICLE_TANK_MISSILE = "TankMissile";
    public const string cPARTICLE_FLAME_BURST = "FlameBurst";


	//pause defs
	public static bool cPAUSED = false;


	//struct for product definition
	public struct stElementDef 
	{

		/// <summary>
		/// pID identifies the element, pName labels it, and pAssetPath gives where its asset is
		/// loaded from.
		/// </summary>
		public int 	pID;
		
		public string pName;
		
		public string 	pAssetPath;

		/// <summary>
		/// All three fields are set straight from the arguments.
		/// </summary>
		public stElementDef(int aID, string aName, string aAssetPath)
		{
			pID = aID;
			pName = aName;
	
			pAssetPath = aAssetPath;
		}
	}

}
