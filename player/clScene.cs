// The start, part 1: builds, as data, the scene and the prefabs that the engine's player would load
// (no scene files exist; missing art is a blank object). See shared/player.md and README.md.
using UnityEngine;

public static class clScene
{
	public const float cMENU_CAMERA_SIZE = 5.12f;

	/// <summary>Builds the scene and registers the prefabs; the Awakes run at the end.</summary>
	public static void mBuild()
	{
		EngineHost.DeclareLayer("SwipeControl");
		EngineHost.BeginBuild();
		// Prefabs are registered before any scene object is made, so they are in place by the time
		// the Awakes run at EndBuild.
		mBuildPrefabs();

		mObject("Loader", null, Vector3.zero).AddComponent<clLoader>();

		GameObject lMainCamera = mObject("MainCamera", null, Vector3.zero);
		lMainCamera.AddComponent<Camera>();
		// DeathBackground is a child of the main camera, so it moves with it; clPlayer reports it
		// whenever it is active in the hierarchy.
		lMainCamera.AddComponent<clMainCamera>().deathBackground = mObject("DeathBackground", lMainCamera.transform, Vector3.zero);

		// At z -10, looking along +z, the menu camera sees the menu items at z 0 in front of it.
		GameObject lMenuCamera = mObject("MenuCamera", null, new Vector3(0, 0, -10));
		Camera lCamera = lMenuCamera.AddComponent<Camera>();
		lCamera.orthographic = true;
		lCamera.orthographicSize = cMENU_CAMERA_SIZE;
		lMenuCamera.AddComponent<clMenuCamera>();

		// The menu manager comes before its submenus: the shop's swipe control asks for it in Awake.
		clMenuManager lManager = mObject("MenuManager", null, Vector3.zero).AddComponent<clMenuManager>();
		lManager.pMenuCameraObject = lCamera;
		// The order sets each menu's index: main 0, options 1, game over 2, tutorial 3, pause 4,
		// shop 5. clEnemyDispenser.StartTutorialMode asks for index 3, so moving an entry breaks
		// that call.
		lManager.subMenus = new clSubMenu[] { mMain(lManager), mOptions(lManager), mGameOver(lManager), mTutorial(lManager), mPause(lManager), mShop(lManager) };
		lManager.pPopupManager = mObject("PopupManager", lManager.transform, Vector3.zero).AddComponent<clPopupManager>();
		// The popup is built as a prefab for the popup manager rather than placed in the scene.
		lManager.pPopupManager.popupPrefab = mPopupPrefab();

		clQualityManager lQuality = mObject("QualityManager", null, Vector3.zero).AddComponent<clQualityManager>();
		// The quality manager's list holds only this object, set well off the menus at z 200.
		lQuality.qualityObjects = new GameObject[] { mObject("HighQualityFX", null, new Vector3(0, 0, 200)) };

		mObject("CurvedManager", null, Vector3.zero).AddComponent<clCurvedManager>().pBend = new Vector3(0, -0.5f, 0);
		// Per the summary, the Awakes of the components added since BeginBuild run here, so every
		// field set above is already filled when they read it.
		EngineHost.EndBuild();
	}

	// ------------------------------------------------------------ menus

	static clSubMenu mMain(clMenuManager aManager)
	{
		clSubMain lMenu = mSubMenu<clSubMain>("MenuMain", aManager);
		// Each menu's items hang under its pivot, which starts hidden, so a whole menu can be
		// shown or hidden through that one object.
		lMenu.pMainPivot = mPivot(lMenu);
		Transform p = lMenu.pMainPivot.transform;
		lMenu.txtTapTo = mText("TapTo", p, new Vector3(0, 1.5f, 0));
		// Buttons are only named and given a notification, so the menu learns of a touch through
		// that string. Names such as Shop, Retry, Menu and Back repeat across menus, and
		// clPlayer's tap by name takes the first match that is on screen.
		mButton("Play", p, new Vector3(0, 0.5f, 0), "NTF_PLAY_BTN");
		mButton("Tutorial", p, new Vector3(0, -1f, 0), "NTF_TUTORIAL_BTN");
		mButton("Options", p, new Vector3(-1.6f, -2.5f, 0), "NTF_OPTIONS_BTN");
		mButton("Shop", p, new Vector3(1.6f, -2.5f, 0), "NTF_SHOP_BTN");
		return lMenu;
	}

	static clSubMenu mOptions(clMenuManager aManager)
	{
		clSubOptions lMenu = mSubMenu<clSubOptions>("MenuOptions", aManager);
		lMenu.pMainPivot = mPivot(lMenu);
		Transform p = lMenu.pMainPivot.transform;
		lMenu.txtLocTitle = mText("Title", p, new Vector3(0, 4.4f, 0));
		lMenu.txtLocSound = mText("SoundLabel", p, new Vector3(-1.6f, 3.2f, 0));
		// The sound, music and quality buttons get a SpriteRenderer on the same object, and the
		// menu holds that renderer rather than the touch component.
		lMenu.btnSfx = mButton("Sound", p, new Vector3(-1.6f, 2.4f, 0), "NTF_SOUND_BTN").gameObject.AddComponent<SpriteRenderer>();
		lMenu.btnMusic = mButton("Music", p, new Vector3(1.6f, 2.4f, 0), "NTF_MUSIC_BTN").gameObject.AddComponent<SpriteRenderer>();
		lMenu.btnQuality = mButton("Quality", p, new Vector3(0, 1.2f, 0), "NTF_QUALITY_BTN").gameObject.AddComponent<SpriteRenderer>();
		lMenu.txtLocResetTutorial = mText("ResetTutorialLabel", p, new Vector3(0, 0.4f, 0));
		mButton("ResetTutorial", p, new Vector3(0, -0.2f, 0), "NTF_RESET_TUTORIAL_BTN");
		lMenu.txtLocRestorePurchases = mText("RestorePurchasesLabel", p, new Vector3(0, -1f, 0));
		mButton("RestorePurchases", p, new Vector3(0, -1.6f, 0), "NTF_RESTORE_PURCHASES_BTN");
		// The no-ads button is held as its GameObject, not as its touch component.
		lMenu.btnNoAds = mButton("NoAds", p, new Vector3(1.6f, -2.8f, 0), "NTF_BTN_NO_ADS").gameObject;
		lMenu.txtLocLanguageButton = mText("Language", p, new Vector3(-1.6f, -2.8f, 0));
		mButton("Back", p, new Vector3(0, -4f, 0), "NTF_BACK_BTN_PRESSED");
		lMenu.txtCopyright = mText("Copyright", p, new Vector3(0, -4.8f, 0));
		// Sound on and off colours are set here as white and gray, since there is no art to take
		// them from.
		lMenu.soundColorOnState = Color.white;
		lMenu.soundColorOffState = Color.gray;
		// Only the title is listed as a themed text.
		lMenu.themedTexts = new TextMesh[] { lMenu.txtLocTitle };
		return lMenu;
	}

	static clSubMenu mGameOver(clMenuManager aManager)
	{
		clSubGameOver lMenu = mSubMenu<clSubGameOver>("MenuGameOver", aManager);
		lMenu.pMainPivot = mPivot(lMenu);
		Transform p = lMenu.pMainPivot.transform;
		lMenu.txtTitle = mText("Title", p, new Vector3(0, 4f, 0));
		// Fixed labels take entry 0 of their string table now, while the values beside them, such
		// as score, best and tokens, are held by the menu to fill in later; the tokens label is a
		// literal.
		mText("ScoreLabel", p, new Vector3(-1.4f, 2.6f, 0)).text = clLocStrings.cLST_SUB_GAME_OVER_DESC_SCORE[0];
		lMenu.txtScore = mText("Score", p, new Vector3(1.4f, 2.6f, 0));
		mText("BestLabel", p, new Vector3(-1.4f, 1.6f, 0)).text = clLocStrings.cLST_SUB_GAME_OVER_DESC_BEST[0];
		lMenu.txtBest = mText("Best", p, new Vector3(1.4f, 1.6f, 0));
		mText("TokensLabel", p, new Vector3(-1.4f, 0.6f, 0)).text = "tokens";
		lMenu.txtTokens = mText("Tokens", p, new Vector3(1.4f, 0.6f, 0));
		mButton("Retry", p, new Vector3(0, -1f, 0), "NTF_RETRY_BTN");
		mButton("Menu", p, new Vector3(-1.6f, -2.5f, 0), "NTF_GO_MENU_BTN");
		mButton("Shop", p, new Vector3(1.6f, -2.5f, 0), "NTF_SHOP_BTN");
		return lMenu;
	}

	static clSubMenu mTutorial(clMenuManager aManager)
	{
		clSubTutorial lMenu = mSubMenu<clSubTutorial>("MenuTutorial", aManager);
		lMenu.pMainPivot = mPivot(lMenu);
		Transform p = lMenu.pMainPivot.transform;
		// The tutorial animation is a bare object carrying only an Animator.
		lMenu.tutorialAnimator = mObject("TutorialAnimation", p, new Vector3(0, 2f, 0)).AddComponent<Animator>();
		mText("Title", p, new Vector3(0, 3.2f, 0)).text = clLocStrings.cLST_POPUP_TITLE_TUTORIAL[0];
		mButton("Go", p, new Vector3(0, -2f, 0), "NTF_GO_GAME_BTN");
		mButton("Skip", p, new Vector3(0, -3.4f, 0), "NTF_SKIP_TUTORIAL");
		return lMenu;
	}

	static clSubMenu mPause(clMenuManager aManager)
	{
		clSubPause lMenu = mSubMenu<clSubPause>("MenuPause", aManager);
		lMenu.pMainPivot = mPivot(lMenu);
		Transform p = lMenu.pMainPivot.transform;
		// The pause menu gets the shadow as a prefab, not as a placed object.
		lMenu.shadowPrefab = mShadowPrefab();
		mText("Title", p, new Vector3(0, 3f, 0)).text = clLocStrings.cLST_SUB_PAUSE_TITLE[0];
		mButton("Continue", p, new Vector3(0, 1f, 0), "NTF_CONTINUE_BTN");
		mButton("Retry", p, new Vector3(0, -0.5f, 0), "NTF_RETRY_BTN");
		mButton("Menu", p, new Vector3(0, -2f, 0), "NTF_GO_MENU_BTN");
		return lMenu;
	}

	static clSubMenu mShop(clMenuManager aManager)
	{
		clSubShop lMenu = mSubMenu<clSubShop>("MenuShop", aManager);
		lMenu.pMainPivot = mPivot(lMenu);
		Transform p = lMenu.pMainPivot.transform;
		lMenu.txtTitle = mText("Title", p, new Vector3(0, 4.2f, 0));
		lMenu.txtTokens = mText("Tokens", p, new Vector3(0, 3.2f, 0));
		GameObject lCarousel = mObject("Carousel", p, Vector3.zero);
		// The shop's carousel is a swipe control whose blocks are 3 by 3 units, spaced 1 unit
		// apart across.
		lMenu.swipeControl = lCarousel.AddComponent<clSwipeControl>();
		lMenu.swipeControl.blockSize = new Vector2(3, 3);
		lMenu.swipeControl.blockSpacing = new Vector2(1, 0);
		// The collider is fetched rather than added, so it must already be on the object once
		// clSwipeControl is added; its touch area is 7.68 by 3 units around the pivot's origin.
		lCarousel.GetComponent<BoxCollider2D>().size = new Vector2(7.68f, 3f);
		mButton("Buy", p, new Vector3(0, -2.6f, 0), "NTF_BUY_BTN");
		mButton("Back", p, new Vector3(0, -4f, 0), "NTF_BACK_BTN_PRESSED");
		return lMenu;
	}

	static T mSubMenu<T>(string aName, clMenuManager aManager) where T : clSubMenu
	{
		// Each submenu is a child of the manager at its origin, so the manager's transform carries
		// all of them.
		return mObject(aName, aManager.transform, Vector3.zero).AddComponent<T>();
	}

	/// <summary>A menu's pivot, placed hidden.</summary>
	static clMenuPositionComponent mPivot(Component aOwner)
	{
		clMenuPositionComponent lPivot = mObject("Pivot", aOwner.transform, Vector3.zero).AddComponent<clMenuPositionComponent>();
		// Set before EndBuild, so the pivot's Awake already sees it as hidden.
		lPivot.startHidden = true;
		return lPivot;
	}

	static GameObject mPopupPrefab()
	{
		GameObject lRoot = mObject("Popup", null, Vector3.zero);
		clPopupYesNo lPopup = lRoot.AddComponent<clPopupYesNo>();
		lPopup.pivot = mPivot(lPopup);
		Transform p = lPopup.pivot.transform;
		lPopup.caption = mText("Caption", p, new Vector3(0, 1.6f, 0));
		lPopup.message = mText("Message", p, new Vector3(0, 0.6f, 0));
		// The popup's buttons carry an empty notification string.
		lPopup.buttonA = mButton("ButtonA", p, new Vector3(0, -1f, 0), "");
		// Each button's text is a child of its button at z -0.1, just in front of the button as
		// the menu camera sees it.
		lPopup.buttonAText = mText("ButtonAText", lPopup.buttonA.transform, new Vector3(0, 0, -0.1f));
		lPopup.buttonB = mButton("ButtonB", p, new Vector3(0, -2f, 0), "");
		lPopup.buttonBText = mText("ButtonBText", lPopup.buttonB.transform, new Vector3(0, 0, -0.1f));
		return EngineHost.MakePrefab(lRoot);
	}

	static GameObject mShadowPrefab()
	{
		// At z 1 the shadow sits just behind the menu items at z 0, as the camera at -10 sees
		// them. Its fader goes from alpha 0 to 0.6 black over 0.25 s.
		GameObject lRoot = mObject("Shadow", null, new Vector3(0, 0, 1));
		lRoot.AddComponent<SpriteRenderer>();
		clMenuColorFader lFader = lRoot.AddComponent<clMenuColorFader>();
		lFader.fadedOutColor = new Color(0, 0, 0, 0);
		lFader.fadedInColor = new Color(0, 0, 0, 0.6f);
		lFader.interpolationTime = 0.25f;
		lRoot.AddComponent<clFadeShadow>().fader = lFader;
		return EngineHost.MakePrefab(lRoot);
	}

	// ------------------------------------------------------------ prefabs

	static void mBuildPrefabs()
	{
		// Manager prefabs are registered under the manager path plus each manager's name.
		string m = clGameDefs.cPREFAB_MANAGER_PATH;
		EngineHost.RegisterPrefab(m + clGameDefs.cPREFAB_MANAGER_PROFILE_NAME, mManager<clProfileManager>());
		EngineHost.RegisterPrefab(m + clGameDefs.cPREFAB_MANAGER_GAME_NAME, mManager<clGameManager>());
		// mManager returns the object, so the sound manager's component is fetched to fill its
		// clip lists, and its object is what gets registered.
		clSoundManager lSound = mManager<clSoundManager>().GetComponent<clSoundManager>();
		lSound.sfxClips = new AudioClip[] { new AudioClip("Click"), new AudioClip("GameOver", 1f), new AudioClip("Crash", 1f), new AudioClip("SnowLoop"),
			new AudioClip("Turn1"), new AudioClip("Turn2"), new AudioClip("Turn3") };
		lSound.musicClips = new AudioClip[] { new AudioClip(clGameDefs.cMUSIC_NAME_MENU), new AudioClip(clGameDefs.cMUSIC_NAME_GAME), new AudioClip(clGameDefs.cMUSIC_NAME_BOSS) };
		EngineHost.RegisterPrefab(m + clGameDefs.cPREFAB_MANAGER_SOUND_NAME, lSound.gameObject);
		EngineHost.RegisterPrefab(m + clGameDefs.cPREFAB_MANAGER_AD_NAME, mManager<clAdManager>());
		EngineHost.RegisterPrefab(m + clGameDefs.cPREFAB_MANAGER_IAP_NAME, mManager<clIAPManager>());
		EngineHost.RegisterPrefab(m + clGameDefs.cPREFAB_MANAGER_NEWS_NAME, mManager<clNewsManager>());
		// Blood explosion has no art, so it is a blank object registered under the particle path.
		EngineHost.RegisterPrefab(clGameDefs.cPREFAB_PARTICLE_PATH + clGameDefs.cPARTICLE_PLAYER_BLOOD_EXPLOSION, mObject("BloodExplosion", null, Vector3.zero));
		EngineHost.RegisterPrefab(clGameDefs.cPREFAB_ENGINE_NAME, mEngine());
	}

	static GameObject mManager<T>() where T : Component
	{
		GameObject lObject = mObject(typeof(T).Name, null, Vector3.zero);
		lObject.AddComponent<T>();
		return lObject;
	}

	/// <summary>
	/// The run: road manager (four blocks tiling z -30..90), the runner, the maestro with its steps
	/// and HUD, the factory's pool far off the road, and the dispenser.
	/// </summary>
	static GameObject mEngine()
	{
		GameObject lRoot = mObject("Engine", null, Vector3.zero);
		clEngine lEngine = lRoot.AddComponent<clEngine>();

		clRoadManager lRoad = mObject("RoadManager", lRoot.transform, Vector3.zero).AddComponent<clRoadManager>();
		lRoad.roadBlocks = new clRoadBlock[4];
		for (int i = 0; i < 4; i++)
		{
			// Block i starts at z = -30 + 30i, so the four blocks begin at -30, 0, 30 and 60, each
			// 30 long, which tiles z -30 to 90.
			clRoadBlock lBlock = mObject("RoadBlock" + i, lRoad.transform, new Vector3(0, 0, -30 + 30 * i)).AddComponent<clRoadBlock>();
			lBlock.roadsArray = new Transform[] { mObject("Road", lBlock.transform, Vector3.zero).transform };
			lBlock.enemyPivot = mObject("Enemies", lBlock.transform, Vector3.zero).transform;
			lRoad.roadBlocks[i] = lBlock;
		}

		// The runner starts at local x 5 under the engine root, and it also carries the input
		// manager and its own 2 by 2 by 1 collider.
		GameObject lRunner = mObject("Jumper", lRoot.transform, new Vector3(5, 0, 0));
		lEngine.jumper = lRunner.AddComponent<clJumper>();
		lRunner.AddComponent<clInputManager>();
		lRunner.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		lEngine.jumper.thePlayer = mObject("Player", lRunner.transform, Vector3.zero);
		lEngine.jumper.theShadow = mObject("Shadow", lRunner.transform, Vector3.zero).AddComponent<SpriteRenderer>();

		lEngine.maestro = mObject("Maestro", lRoot.transform, Vector3.zero).AddComponent<clMaestro>();
		lEngine.maestro.stepsPrefab = mStepPrefab();
		GameObject lHud = mObject("HUD", lRoot.transform, Vector3.zero);
		// The meters sit under their own pivot at y 4.4 in the HUD, so hiding that pivot also
		// hides the pause button placed under it.
		lEngine.maestro.metersPivot = mObject("MetersPivot", lHud.transform, new Vector3(0, 4.4f, 0)).AddComponent<clMenuPositionComponent>();
		lEngine.maestro.txtMeters = mText("Meters", lEngine.maestro.metersPivot.transform, Vector3.zero);
		// The pause button goes with the meters: hidden in the tutorial and once the runner dies.
		mButton("Pause", lEngine.maestro.metersPivot.transform, new Vector3(3f, 0.2f, 0), "NTF_PAUSE");

		// The factory sits at x 1000, far off the road, so pooled items kept under it stay out of
		// the run.
		lEngine.enemyFactory = mObject("Factory", lRoot.transform, new Vector3(1000, 0, 0)).AddComponent<clEnemyFactory>();
		Transform f = lEngine.enemyFactory.transform;
		System.Collections.Generic.List<clEnemyBase> lPool = new System.Collections.Generic.List<clEnemyBase>();
		// Pool order sets each GUID, since the factory's Init gives each item its index: obstacles
		// 0 to 7, coins 8 to 19, power-ups 20 to 22. The dispenser matches exact types, so
		// obstacles must stay plain clEnemyBase.
		for (int i = 0; i < 8; i++) lPool.Add(mEnemy<clEnemyBase>("Obstacle" + i, f, lPool.Count, new Vector3(3, 2, 1)));
		for (int i = 0; i < 12; i++)
		{
			clCoin lCoin = mEnemy<clCoin>("Coin" + i, f, lPool.Count, new Vector3(2, 2, 1));
			// The coin's collider is the BoxCollider that mEnemy just added.
			lCoin.theCollider = lCoin.GetComponent<BoxCollider>();
			lCoin.meshObjects = new GameObject[] { mObject("Mesh", lCoin.transform, Vector3.zero) };
			lCoin.lookPoints = new GameObject[] { mObject("LookPoint", lCoin.transform, Vector3.zero) };
			lCoin.locatorParticle = new GameObject[] { mObject("Locator", lCoin.transform, Vector3.zero) };
			lPool.Add(lCoin);
		}
		for (int i = 0; i < 3; i++)
		{
			clPowerUp lPowerUp = mEnemy<clPowerUp>("PowerUp" + i, f, lPool.Count, new Vector3(2, 2, 1));
			// Each power-up holds three ammo meshes, in the order machine gun, shotgun, pistol.
			lPowerUp.powerupMesh = new GameObject[] { mObject("MachineGunAmmo", lPowerUp.transform, Vector3.zero),
				mObject("ShotgunAmmo", lPowerUp.transform, Vector3.zero), mObject("PistolAmmo", lPowerUp.transform, Vector3.zero) };
			lPool.Add(lPowerUp);
		}
		lEngine.enemyFactory.enemyArray = lPool.ToArray();

		lEngine.enemyDispenser = mObject("Dispenser", lRoot.transform, Vector3.zero).AddComponent<clEnemyDispenser>();
		return lRoot;
	}

	static T mEnemy<T>(string aName, Transform aFactory, int aIndex, Vector3 aSize) where T : clEnemyBase
	{
		// Passing lPool.Count gives each item its own slot 5 units apart along x: obstacle 0 at
		// local x 0, coin 0 (index 8) at 40, power-up 0 (index 20) at 100.
		GameObject lObject = mObject(aName, aFactory, new Vector3(aIndex * 5, 0, 0));
		T lEnemy = lObject.AddComponent<T>();
		lObject.AddComponent<BoxCollider>().size = aSize;
		return lEnemy;
	}

	static GameObject mStepPrefab()
	{
		GameObject lRoot = mObject("Step", null, Vector3.zero);
		clStep lStep = lRoot.AddComponent<clStep>();
		// The step holds one node per lane, NODES_PER_STEP in all.
		lStep.nodeArray = new clNode[clMaestro.NODES_PER_STEP];
		for (int i = 0; i < clMaestro.NODES_PER_STEP; i++)
		{
			// Node i sits at cPLAYER_MIN_X plus i sixths of the span to cPLAYER_MAX_X, so node 0
			// lands on the minimum and node 6, if there is one, on the maximum.
			lStep.nodeArray[i] = mObject("Node" + i, lRoot.transform, new Vector3(clJumper.cPLAYER_MIN_X + i * (clJumper.cPLAYER_MAX_X - clJumper.cPLAYER_MIN_X) / 6f, 0, 0)).AddComponent<clNode>();
		}
		return EngineHost.MakePrefab(lRoot);
	}

	// ------------------------------------------------------------ plain parts

	static GameObject mObject(string aName, Transform aParent, Vector3 aLocalPosition)
	{
		GameObject lObject = new GameObject(aName);
		// Parent is set before localPosition, so the position given is relative to the parent;
		// with a null parent it is a world position.
		lObject.transform.parent = aParent;
		lObject.transform.localPosition = aLocalPosition;
		return lObject;
	}

	static TextMesh mText(string aName, Transform aParent, Vector3 aLocalPosition)
	{
		// A text is a named object carrying only a TextMesh, whose text stays empty until set.
		return mObject(aName, aParent, aLocalPosition).AddComponent<TextMesh>();
	}

	/// <summary>A button named after what it does, 2.4 x 0.8 units.</summary>
	static clMenuTouchComponent mButton(string aName, Transform aParent, Vector3 aLocalPosition, string aNotification)
	{
		clMenuTouchComponent lButton = mObject(aName, aParent, aLocalPosition).AddComponent<clMenuTouchComponent>();
		// The 2D collider is fetched rather than added, so it must already be on the object once
		// clMenuTouchComponent is added; its size is the button's touch area.
		lButton.GetComponent<BoxCollider2D>().size = new Vector2(2.4f, 0.8f);
		lButton.touchUpNotification = aNotification;
		return lButton;
	}
}
