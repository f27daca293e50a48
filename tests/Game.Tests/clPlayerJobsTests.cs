// The game's jobs, each played through the player (clPlayer) as a person would: taps on named
// buttons, drags, the back key and waits, checked on the screen and the game's observable state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test seeds and starts a game, drives it only through clPlayer (taps, drags, key commands,
/// frame waits), and checks the screen dump, the log and the live game state. The static helpers
/// read the engine afresh on each call, so they follow a new engine after Retry or Menu.
/// </summary>
public class clPlayerJobsTests : clTestScene
{
	/// <summary>
	/// Returns null while no engine exists, for example on the main menu, so callers that
	/// dereference it must only run during a run or a tutorial.
	/// </summary>
	static clJumper Runner { get { return clGameRefs.pEngine == null ? null : clGameRefs.pEngine.pScript.jumper; } }

	/// <summary>
	/// The index values these tests rely on are -1 for none during a run, 0 for main, 1 for
	/// options, 2 for game over, 3 for tutorial, 4 for pause and 5 for shop.
	/// </summary>
	static int Menu { get { return clMenuManager.GetInstance().activeSubMenuIndex; } }

	/// <summary>
	/// All three checks must hold, so a wait on this also covers the frames after Play or Retry
	/// where the engine already exists but the runner has not started running.
	/// </summary>
	static bool Running { get { return Runner != null && Runner.currentState == clJumper.ePlayerState.RUN && clGameData.pGame.pRunning; } }

	static bool mShows(clPlayer aPlayer, string aText)
	{
		// The screen dump quotes each text and shows line breaks as " / ", so the text is
		// converted the same way and matched with its quotes; "30" therefore does not match a
		// shown "300".
		return aPlayer.mScreen().Contains("\"" + aText.Replace("\n", " / ") + "\"");
	}

	static void mTap(clPlayer aPlayer, string aButton, int aWait = 20)
	{
		// Fails with the whole screen dump when the button is missing. The default 20-frame wait
		// lets a menu change settle; callers pass 0 when an mWaitFor follows.
		Assert.True(aPlayer.mTap(aButton), "no button " + aButton + " on the screen:\n" + aPlayer.mScreen());
		aPlayer.mWait(aWait);
	}

	static void mWaitFor(clPlayer aPlayer, Func<bool> aDone, int aMaxFrames, string aWhat)
	{
		// Polls one frame at a time and stops as soon as aDone holds, so at most aMaxFrames frames
		// pass. The check after the loop passes a condition that became true on the last frame.
		for (int i = 0; i < aMaxFrames && !aDone(); i++) aPlayer.mWait(1);
		Assert.True(aDone(), aWhat + " did not happen:\n" + aPlayer.mScreen());
	}

	clPlayer mStart(int aSeed, int aFrames = 30)
	{
		// Seeds UnityEngine.Random before the game starts, so each test's random draws come out
		// the same from run to run.
		UnityEngine.Random.InitState(aSeed);
		return mStartGame(aFrames);
	}

	/// <summary>A normal run, on a profile that has had its tutorial.</summary>
	clPlayer mStartRun(int aSeed)
	{
		clPlayer lPlayer = mStart(aSeed);
		// Marks the tutorial as already had, so Play goes straight to a normal run instead of the
		// tutorial.
		clGameRefs.pProfileManager.mSetTutorial(false);
		mTap(lPlayer, "Play", 0);
		mWaitFor(lPlayer, () => Running, 120, "the run");
		return lPlayer;
	}

	/// <summary>Short sideways drags until the runner is within half a unit of aX.</summary>
	static void mSteerTo(clPlayer aPlayer, float aX)
	{
		// At most 40 drags. At 150 px per unit of distance, a runner 1 unit off gets a 150 px
		// drag, which moves it 2 * 150 * 0.2 / 60 = 1 unit. The clamp at 180 px caps each drag at
		// 1.2 units.
		for (int i = 0; i < 40 && Mathf.Abs(aX - Runner.transform.localPosition.x) > 0.5f; i++)
		{
			// A drag of d pixels held two frames moves the runner 2 * d * 0.2 / 60 units.
			float lPixels = Mathf.Clamp((aX - Runner.transform.localPosition.x) * 150f, -180f, 180f);
			aPlayer.mTouch(new Vector2(384, 200), new Vector2(384 + lPixels, 200), 1);
		}
	}

	/// <summary>The nearest placed thing of that kind (a plain clEnemyBase is an obstacle) more than aMin ahead.</summary>
	static clEnemyBase mAhead(Type aKind, float aMin)
	{
		// GetType is compared exactly, so asking for clEnemyBase skips clCoin and clPowerUp.
		// Things already hit (willDie) or behind the aMin lead are ignored, and the nearest by z
		// wins. Returns null when nothing qualifies.
		return clGameRefs.pEngine.pScript.enemyFactory.enemyArray
			.Where(e => e.isPlaced && !e.willDie && e.GetType() == aKind && e.transform.position.z - Runner.transform.position.z > aMin)
			.OrderBy(e => e.transform.position.z).FirstOrDefault();
	}

	/// <summary>Waits for a coin or power-up on the road, steers onto its lane and runs through it.</summary>
	static clEnemyBase mTake(clPlayer aPlayer, Type aKind)
	{
		clEnemyBase lThing = null;
		// The lambda assigns what it finds to lThing. The 25-unit lead leaves the drags time to
		// move the runner before it arrives.
		mWaitFor(aPlayer, () => (lThing = mAhead(aKind, 25)) != null, 600, aKind.Name + " on the road");
		mSteerTo(aPlayer, lThing.transform.position.x);
		// Ends when the thing is either hit (willDie) or gone; callers check willDie to tell a
		// pickup from a pass.
		mWaitFor(aPlayer, () => lThing.willDie || !lThing.isPlaced, 600, aKind.Name + " reached");
		return lThing;
	}

	/// <summary>Waits for an obstacle, steers into it (then runs aAfterCrash) and waits for the game-over screen.</summary>
	static void mRunIntoObstacle(clPlayer aPlayer, Action aAfterCrash = null)
	{
		clEnemyBase lObstacle = null;
		// Obstacles only come after the first difficulty tier, hence the longer 900-frame wait and
		// the 40-unit lead.
		mWaitFor(aPlayer, () => (lObstacle = mAhead(typeof(clEnemyBase), 40)) != null, 900, "an obstacle");
		mSteerTo(aPlayer, lObstacle.transform.position.x);
		mWaitFor(aPlayer, () => Runner.willDie, 600, "the crash");
		// Runs while the runner is already dying, before the crash sound and game-over screen are
		// checked.
		if (aAfterCrash != null) aAfterCrash();
		Assert.Contains("Crash", aPlayer.mScreen());
		mWaitFor(aPlayer, () => Menu == 2, 200, "the game-over screen");
		aPlayer.mWait(20);
	}

	// ------------------------------------------------------------ 1. start

	[Fact]
	public void StartFadesTheMainMenuInFromWhiteAndShowsABanner()
	{
		// Starts with 0 frames waited, so the loop sees the fade from its very first frame.
		clPlayer p = mStart(1, 0);
		List<float> lAlphas = new List<float>();
		for (int i = 0; i < 30; i++)
		{
			p.mWait(1);
			GameObject lFader = GameObject.Find("ScreenFader");
			// Samples alpha only while the fader's renderer is enabled, so the samples end when
			// the fade finishes.
			if (lFader != null && lFader.GetComponent<SpriteRenderer>().enabled) lAlphas.Add(lFader.GetComponent<SpriteRenderer>().color.a);
			if (i == 0) Assert.Contains("white fade, alpha 1.00", p.mScreen());
		}

		Assert.Equal(1f, lAlphas[0]);
		// More than five samples, each strictly lower than the one before.
		Assert.True(lAlphas.Count > 5 && lAlphas.Zip(lAlphas.Skip(1), (a, b) => b < a).All(d => d), string.Join(" ", lAlphas));
		Assert.DoesNotContain("white fade", p.mScreen());
		Assert.Equal(0, Menu);
		Assert.True(mShows(p, clLocStrings.cLST_SUB_MAIN_TAP_TO[0]));
		// Subset allows other buttons beside these four.
		Assert.Subset(new HashSet<string>(p.mButtons().Select(b => b.name)), new HashSet<string> { "Play", "Tutorial", "Options", "Shop" });
		Assert.Contains("[ad stand-in] banner shown", pLog);
		mNoErrors();
	}

	// ------------------------------------------------------------ 2. tutorial

	[Fact]
	public void FirstPlayRunsTheTutorialWhoseGoStartsARunEndingOnTheGameOverScreenAndResetBringsItBack()
	{
		clPlayer p = mStart(2);
		mTap(p, "Play", 0);
		mWaitFor(p, () => Running && Menu == 3, 150, "the tutorial");
		Assert.True(clEngine.tutorialModeActive);
		// The profile's tutorial flag is already cleared once the tutorial is running.
		Assert.False(clGameRefs.pProfileManager.mGetTutorial());
		p.mWait(20);
		Assert.True(mShows(p, clLocStrings.cLST_POPUP_TITLE_TUTORIAL[0]));
		// Steering does nothing and no meters are counted.
		p.mTouch(new Vector2(300, 200), new Vector2(700, 200), 30);
		p.mWait(60);
		// The runner stays on its starting x of 5 despite a 400 px drag.
		Assert.Equal(5f, Runner.transform.localPosition.x);
		Assert.Equal(0, clGameData.pProperties.pScore);
		// The road blocks bring batches in the tutorial too.
		Assert.Contains(clGameRefs.pEngine.pScript.enemyFactory.enemyArray, e => e.isPlaced);

		// Unity's == reports a destroyed object as null, so the check below means the tutorial
		// engine was destroyed and a new run engine built.
		clEngine lTutorialEngine = clGameRefs.pEngine.pScript;
		mTap(p, "Go", 0);
		mWaitFor(p, () => Running && lTutorialEngine == null, 150, "the run after the tutorial");
		Assert.Equal(-1, Menu);
		Assert.False(clEngine.tutorialModeActive);
		mRunIntoObstacle(p);
		Assert.True(mShows(p, clLocStrings.cLST_SUB_GAME_OVER_TITLE[0]));

		// Options' reset: a popup, and the next Play runs the tutorial again, whose Go works again.
		mTap(p, "Menu", 0);
		mWaitFor(p, () => Menu == 0, 120, "the main menu");
		p.mWait(20);
		mTap(p, "Options");
		mTap(p, "ResetTutorial");
		Assert.True(mShows(p, clLocStrings.cLST_POPUP_MSG_WILL_SHOW_NEXT_TIME_PLAY_GAME[0]));
		mTap(p, "ButtonA");
		Assert.False(mShows(p, clLocStrings.cLST_POPUP_MSG_WILL_SHOW_NEXT_TIME_PLAY_GAME[0]));
		mTap(p, "Back");
		mTap(p, "Play", 0);
		mWaitFor(p, () => Running && Menu == 3, 150, "the second tutorial");
		p.mWait(20);
		lTutorialEngine = clGameRefs.pEngine.pScript;
		mTap(p, "Go", 0);
		mWaitFor(p, () => Running && lTutorialEngine == null, 150, "the run after the second tutorial");
		// After the second tutorial's Go, the game still starts a normal run.
		Assert.Equal(clGameData.enGameStart.Normal, clGameData.pGame.pStart);
		mNoErrors();
	}

	[Fact]
	public void SkipOnTheTutorialStartsANormalRun()
	{
		clPlayer p = mStart(3);
		mTap(p, "Play", 0);
		mWaitFor(p, () => Running && Menu == 3, 150, "the tutorial");
		p.mWait(20);
		clEngine lTutorialEngine = clGameRefs.pEngine.pScript;
		mTap(p, "Skip", 0);
		mWaitFor(p, () => Running && lTutorialEngine == null, 150, "the run after Skip");
		p.mWait(60);
		Assert.Equal(-1, Menu);
		Assert.False(clEngine.tutorialModeActive);
		Assert.Equal(clGameData.enGameStart.Normal, clGameData.pGame.pStart);
		// The 60 frames after Skip count meters, unlike the tutorial.
		Assert.True(clGameData.pProperties.pScore > 0);
		mNoErrors();
	}

	// ------------------------------------------------------------ 3. the run

	[Fact]
	public void ARunScrollsAndRecyclesTheRoadCountsMetersAndBringsMoreObstaclesByTier()
	{
		clPlayer p = mStartRun(1);
		int lStart = Time.frameCount;
		clRoadBlock[] lBlocks = clRoadManager.GetInstance().roadBlocks;
		float[] lZ = lBlocks.Select(b => b.transform.localPosition.z).ToArray();
		bool lScrolled = false, lRecycled = false, lRoadsApart = true;
		int lFirstObstacle = -1;
		HashSet<Type> lSeen = new HashSet<Type>();
		// Up to 720 frames, or 12 s at the 60 frames per second the tier check assumes; it stops
		// early if the runner crashes.
		for (int f = 0; f < 720 && !Runner.willDie; f++)
		{
			p.mWait(1);
			for (int i = 0; i < lBlocks.Length; i++)
			{
				float z = lBlocks[i].transform.localPosition.z;
				// A falling z means the block scrolled toward the player. A block that was near
				// roadDeathZ and now sits within 2 units below roadBirthZ was moved back to the
				// far end.
				if (z < lZ[i]) lScrolled = true;
				else if (lZ[i] <= clRoadManager.roadDeathZ + 1 && z > clRoadManager.roadBirthZ - 2 && z <= clRoadManager.roadBirthZ) lRecycled = true;
				lZ[i] = z;
			}
			foreach (clEnemyBase e in clGameRefs.pEngine.pScript.enemyFactory.enemyArray.Where(e => e.isPlaced)) lSeen.Add(e.GetType());
			if (lFirstObstacle < 0 && lSeen.Contains(typeof(clEnemyBase))) lFirstObstacle = Time.frameCount;
			// Once blocks have landed ahead, the current road is the one before the road ahead.
			if (f > 300) lRoadsApart &= clRoadManager.currentRoad != clRoadManager.roadIndexAheadOfPlayer;
		}

		Assert.True(lScrolled && lRecycled && lRoadsApart);
		// The set must match exactly: obstacles, coins and power-ups, and no other kind.
		Assert.Equal(new HashSet<Type> { typeof(clEnemyBase), typeof(clCoin), typeof(clPowerUp) }, lSeen);
		// Tier 0 lasts its first 6 s without obstacles; tier 1 brings them.
		Assert.InRange(lFirstObstacle - lStart, (int)(clLevelDefs.Level0.difficultyLevelTimeToLive * 60) - 2, 720);
		int lMeters = int.Parse(GameObject.Find("Meters").GetComponent<TextMesh>().text);
		Assert.True(lMeters > 30, "meters " + lMeters);
		// The on-screen meters match the counted value.
		Assert.True(mShows(p, lMeters.ToString()));
		mNoErrors();
	}

	// ------------------------------------------------------------ 4. steering

	[Fact]
	public void DraggingSteersTheRunnerWithinTheRoadWithATurnSound()
	{
		clPlayer p = mStartRun(4);
		// 180 px for one drag from x 5 gives 5 + 2 * 180 * 0.2 / 60 = 6.2.
		p.mTouch(new Vector2(384, 200), new Vector2(564, 200), 1);
		Assert.Equal(6.2f, Runner.transform.localPosition.x, 2);
		Assert.Contains("Turn", p.mScreen());

		// Each drag is a new touch, even on the very next command: a drag back to the left that
		// ends right of where the last one began still steers left.
		p.mTouch(new Vector2(100, 200), new Vector2(700, 200), 60);
		Assert.Equal(clJumper.cPLAYER_MAX_X, Runner.transform.localPosition.x);
		p.mTouch(new Vector2(700, 200), new Vector2(200, 200), 60);
		Assert.Equal(clJumper.cPLAYER_MIN_X, Runner.transform.localPosition.x);
		mNoErrors();
	}

	// ------------------------------------------------------------ 5. pickups

	[Fact]
	public void CoinsAddTokensAndPowerUpsAddAmmoToTheShop()
	{
		clPlayer p = mStartRun(1);
		// The array order matches powerupType: index i gains one unit only when it equals the
		// taken power-up's type.
		int[] lAmmo = { clCategoryConsumablesDefs.cSHOP_PRODUCT_MACHINEGUN_AMMO, clCategoryConsumablesDefs.cSHOP_PRODUCT_SHOTGUN_AMMO, clCategoryConsumablesDefs.cSHOP_PRODUCT_PISTOL_AMMO };
		int[] lBefore = lAmmo.Select(a => clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, a)).ToArray();

		clPowerUp lPowerUp = (clPowerUp)mTake(p, typeof(clPowerUp));
		Assert.True(lPowerUp.willDie, "the power-up was passed by");
		for (int i = 0; i < 3; i++)
			Assert.Equal(lBefore[i] + (i == lPowerUp.powerupType ? 1 : 0), clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, lAmmo[i]));

		// A fresh run starts with no tokens.
		Assert.Equal(0, clGameData.pProperties.pTokens);
		Assert.True(mTake(p, typeof(clCoin)).willDie, "the coin was passed by");
		// A coin column gives between 1 and COINS_PER_COLUMN tokens, depending on how many of its
		// coins the runner hits.
		Assert.InRange(clGameData.pProperties.pTokens, 1, clEnemyDispenser.COINS_PER_COLUMN);
		mNoErrors();
	}

	// ------------------------------------------------------------ 6. death and game over

	[Fact]
	public void AnObstacleEndsTheRunWithSavedResultsAndTheGameOverButtonsGoWhereTheySay()
	{
		clPlayer p = mStartRun(6);
		// A coin first makes the token count nonzero, so the saved-token check is meaningful.
		mTake(p, typeof(clCoin));
		mRunIntoObstacle(p);
		int lScore = clGameData.pProperties.pScore;
		int lTokens = clGameData.pProperties.pTokens;
		Assert.True(lScore > 0 && lTokens > 0);
		Assert.Equal(lScore, clGameRefs.pProfileManager.mGetScore());
		Assert.Equal(lTokens, clGameRefs.pProfileManager.mGetShopTokens());
		Assert.Equal(lScore, clGameCenterWrapper.pInstance.mGetBest("SCORE"));
		Assert.Contains("[ad stand-in] interstitial closed", pLog);
		p.mWait(60);
		clSubGameOver lGameOver = (clSubGameOver)clMenuManager.GetInstance().subMenus[2];
		// On a fresh profile the best score equals this run's score, so score and best show the
		// same number.
		Assert.Equal(new[] { lScore, lScore, lTokens }.Select(n => n.ToString()), new[] { lGameOver.txtScore.text, lGameOver.txtBest.text, lGameOver.txtTokens.text });
		Assert.True(mShows(p, clLocStrings.cLST_SUB_GAME_OVER_TITLE[0]) && mShows(p, lScore.ToString()) && mShows(p, lTokens.ToString()));
		Assert.Contains("death background", p.mScreen());

		// Retry: a new run.
		clEngine lOld = clGameRefs.pEngine.pScript;
		mTap(p, "Retry", 0);
		mWaitFor(p, () => Running && lOld == null, 150, "the new run");
		Assert.Equal(-1, Menu);
		Assert.DoesNotContain("death background", p.mScreen());
		// A trip on a static obstacle while dying does not keep the runner from dying.
		mRunIntoObstacle(p, () => Runner.NotifyStaticCollision(Runner.transform.position));
		// Menu: the main menu.
		mTap(p, "Menu", 0);
		mWaitFor(p, () => Menu == 0 && clGameRefs.pEngine == null, 120, "the main menu");
		p.mWait(20);
		mTap(p, "Play", 0);
		mWaitFor(p, () => Running, 150, "the run from the main menu");
		mRunIntoObstacle(p);
		// The run is over: neither the back key nor a pause button can leave the game-over screen.
		p.mCommand("key escape");
		p.mWait(20);
		Assert.Equal(2, Menu);
		// The game-over screen has no Pause button to leave by.
		Assert.DoesNotContain(p.mButtons(), b => b.name == "Pause");
		// Shop: the shop.
		mTap(p, "Shop", 0);
		mWaitFor(p, () => Menu == 5 && clGameRefs.pEngine == null, 120, "the shop");
		p.mWait(20);
		Assert.True(mShows(p, clLocStrings.cLST_SUB_SHOP_TITLE[0]));

		int lBest = clGameRefs.pProfileManager.mGetScore();
		int lAllTokens = clGameRefs.pProfileManager.mGetShopTokens();
		// The best is at least the first run's score and the tokens at least the first run's,
		// after the later runs.
		Assert.True(lBest >= lScore && lAllTokens >= lTokens);
		mNoErrors();
		// The restart reloads the profile, so both values must survive it.
		mRestartGame();
		Assert.Equal(lBest, clGameRefs.pProfileManager.mGetScore());
		Assert.Equal(lAllTokens, clGameRefs.pProfileManager.mGetShopTokens());
	}

	// ------------------------------------------------------------ 7. pause

	[Fact]
	public void PauseButtonOrBackKeyStopsTheRunUntilContinueRetryOrMenu()
	{
		clPlayer p = mStartRun(7);
		// Lets the score grow before pausing, so the frozen score can be compared.
		p.mWait(30);
		mTap(p, "Pause");
		Assert.Equal(4, Menu);
		Assert.Equal(0f, Time.timeScale);
		// Exactly one fade shadow covers the paused run.
		Assert.Single(EngineHost.FindAll<clFadeShadow>());
		Assert.True(mShows(p, clLocStrings.cLST_SUB_PAUSE_TITLE[0]));
		int lScore = clGameData.pProperties.pScore;
		string lMeters = GameObject.Find("Meters").GetComponent<TextMesh>().text;
		// With timeScale 0, 60 frames leave score and meters unchanged.
		p.mWait(60);
		Assert.Equal(lScore, clGameData.pProperties.pScore);
		Assert.Equal(lMeters, GameObject.Find("Meters").GetComponent<TextMesh>().text);

		// Continue gets 30 frames, so the score must have grown again.
		mTap(p, "Continue", 30);
		Assert.Equal(-1, Menu);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(clGameData.pProperties.pScore > lScore);
		Assert.Empty(EngineHost.FindAll<clFadeShadow>());

		// The back key pauses too; Retry starts a new run.
		p.mCommand("key escape");
		p.mWait(20);
		Assert.Equal(4, Menu);
		Assert.Equal(0f, Time.timeScale);
		clEngine lOld = clGameRefs.pEngine.pScript;
		mTap(p, "Retry", 0);
		mWaitFor(p, () => Running && lOld == null, 150, "the new run");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(-1, Menu);

		// Menu goes to the main menu.
		p.mCommand("key escape");
		p.mWait(20);
		mTap(p, "Menu", 0);
		mWaitFor(p, () => Menu == 0 && clGameRefs.pEngine == null, 120, "the main menu");
		p.mWait(20);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains(p.mButtons(), b => b.name == "Play");

		// A tutorial left through the pause menu: the next Play is a normal run.
		mTap(p, "Tutorial", 0);
		mWaitFor(p, () => Running && Menu == 3, 150, "the tutorial");
		// Pauses the tutorial by posting NTF_PAUSE with the runner as sender, instead of a tap.
		clNotificationCenter.PostNotification(Runner, "NTF_PAUSE");
		p.mWait(20);
		mTap(p, "Menu", 0);
		mWaitFor(p, () => Menu == 0 && clGameRefs.pEngine == null, 120, "the main menu");
		p.mWait(20);
		mTap(p, "Play", 0);
		mWaitFor(p, () => Running, 150, "the run");
		// The next Play is a normal run, not the tutorial.
		Assert.False(clEngine.tutorialModeActive);
		mNoErrors();
	}

	// ------------------------------------------------------------ 8. options

	[Fact]
	public void OptionsToggleSoundMusicAndQualityAndTheStoreAnswersWithPopups()
	{
		clPlayer p = mStart(8);
		mTap(p, "Options");
		Assert.Equal(1, Menu);
		Assert.True(mShows(p, clLocStrings.cLST_SUB_OPTIONS_SETTINGS_TITLE[0]));
		clSubOptions lOptions = (clSubOptions)clMenuManager.GetInstance().subMenus[1];

		// The sound button switches the sound alone; the music button the music alone.
		mTap(p, "Sound", 1);
		Assert.Equal(new[] { Color.gray, Color.white }, new[] { lOptions.btnSfx.color, lOptions.btnMusic.color });
		mTap(p, "Music", 1);
		mTap(p, "Sound", 1);
		Assert.Equal(new[] { Color.white, Color.gray }, new[] { lOptions.btnSfx.color, lOptions.btnMusic.color });
		Assert.Contains("sound: Click", p.mScreen());
		// With music off the menu track is not playing; turning it back on restarts it looping.
		Assert.DoesNotContain(clGameDefs.cMUSIC_NAME_MENU, p.mScreen());
		mTap(p, "Music", 1);
		Assert.Equal(Color.white, lOptions.btnMusic.color);
		Assert.Contains(clGameDefs.cMUSIC_NAME_MENU + " (loop)", p.mScreen());

		// Quality off removes the HighQualityFX object and quality on brings it back.
		mTap(p, "Quality", 1);
		Assert.Equal(Color.gray, lOptions.btnQuality.color);
		Assert.Null(GameObject.Find("HighQualityFX"));
		mTap(p, "Quality", 1);
		Assert.Equal(Color.white, lOptions.btnQuality.color);
		Assert.NotNull(GameObject.Find("HighQualityFX"));

		// The store answers unpaid; without internet the game does not ask it.
		foreach (NetworkReachability lNet in new[] { NetworkReachability.ReachableViaLocalAreaNetwork, NetworkReachability.NotReachable })
		{
			Application.internetReachability = lNet;
			string lMessage = lNet == NetworkReachability.NotReachable ? clLocStrings.cLST_POPUP_MSG_NO_INTERNET[0] : clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[0];
			foreach (string lButton in new[] { "RestorePurchases", "NoAds" })
			{
				mTap(p, lButton);
				Assert.True(mShows(p, lMessage), lButton + ": " + p.mScreen());
				mTap(p, "ButtonA");
				Assert.False(mShows(p, lMessage));
			}
		}
		Assert.Equal(2, pLog.Count(l => l.StartsWith("[store stand-in]")));

		// Every text has an entry for each language: the last one gets the no-internet popup too.
		Assert.All(typeof(clLocStrings).GetFields(), f => Assert.Equal(clLocStrings.cLST_COUNTRY.Length, ((Array)f.GetValue(null)).Length));
		// Reachability is still NotReachable from the last loop pass, so the popup is the
		// no-internet one in the last language.
		clGameData.pLocalization.pLanguageIdx = clLocStrings.cLST_COUNTRY.Length - 1;
		mTap(p, "RestorePurchases");
		Assert.True(mShows(p, clLocStrings.cLST_POPUP_MSG_NO_INTERNET[clGameData.pLocalization.pLanguageIdx]));
		mTap(p, "ButtonA");

		mTap(p, "Back");
		Assert.Equal(0, Menu);
		Assert.Contains(p.mButtons(), b => b.name == "Play");
		mNoErrors();
	}

	// ------------------------------------------------------------ 9. shop

	static string mBlockText(clSwipeControlBlock aBlock, string aName)
	{
		// Looks only at direct children, by name, and returns null when none matches.
		foreach (Transform t in aBlock.transform)
			if (t.name == aName) return t.GetComponent<TextMesh>().text;
		return null;
	}

	[Fact]
	public void TheShopCarouselSnapsToAProductThatSellsForTokensOrThroughTheStore()
	{
		clPlayer p = mStart(9);
		clGameRefs.pProfileManager.mAddShopTokens(300);
		mTap(p, "Shop");
		Assert.Equal(5, Menu);
		Assert.True(mShows(p, "300"));
		clSwipeControl lCarousel = ((clSubShop)clMenuManager.GetInstance().subMenus[5]).swipeControl;

		// A 300 px right-to-left swipe over 20 frames, then 60 frames for the carousel to snap.
		p.mTouch(new Vector2(600, 512), new Vector2(300, 512), 20);
		p.mWait(60);
		int lIndex = lCarousel.GetActiveIndex();
		Assert.NotEqual(0, lIndex);
		// Snapped means the active block sits at x 0, to two decimals.
		Assert.Equal(0f, lCarousel.blocks[lIndex].transform.position.x, 2);
		Assert.True(mShows(p, mBlockText(lCarousel.blocks[lIndex], "Name")));

		// The first blocks are the consumables, priced in coins.
		int lCategory = clShopDefs.cSHOP_CATEGORY_CONSUMABLES;
		int lPrice = clGameRefs.pShop.mGetProductPrice(lCategory, lIndex);
		int lStock = clGameRefs.pShop.mGetProductStock(lCategory, lIndex);
		// A price from 151 to 300 lets the first buy succeed and the second fail. A price of 200
		// leaves 100 tokens, which is below 200.
		Assert.InRange(lPrice, 151, 300);
		mTap(p, "Buy");
		// Stock grows by the product's pQuantity, not by one.
		Assert.Equal(lStock + clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[lIndex].pQuantity, clGameRefs.pShop.mGetProductStock(lCategory, lIndex));
		Assert.Equal(300 - lPrice, clGameRefs.pProfileManager.mGetShopTokens());
		Assert.True(mShows(p, (300 - lPrice).ToString()) && mShows(p, "x" + (lStock + clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[lIndex].pQuantity)));

		mTap(p, "Buy");
		// The failed buy shows the not-enough popup and leaves the tokens untouched.
		Assert.True(mShows(p, clLocStrings.cLST_POPUP_TITLE_NOT_ENOUGH_STARS[0]));
		Assert.Equal(300 - lPrice, clGameRefs.pProfileManager.mGetShopTokens());
		mTap(p, "ButtonA");
		Assert.False(mShows(p, clLocStrings.cLST_POPUP_TITLE_NOT_ENOUGH_STARS[0]));

		// Fling on to a product sold through the store.
		for (int i = 0; i < 8 && mBlockText(lCarousel.blocks[lCarousel.GetActiveIndex()], "Price") != "store"; i++)
		{
			p.mTouch(new Vector2(700, 512), new Vector2(100, 512), 5);
			p.mWait(60);
		}
		Assert.Equal("store", mBlockText(lCarousel.blocks[lCarousel.GetActiveIndex()], "Price"));
		mTap(p, "Buy");
		Assert.Contains(pLog, l => l.StartsWith("[store stand-in] purchase of") && l.EndsWith("not paid"));
		Assert.True(mShows(p, clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[0]));
		mTap(p, "ButtonA");

		mTap(p, "Back");
		Assert.Equal(0, Menu);
		Assert.Contains(p.mButtons(), b => b.name == "Play");
		mNoErrors();
	}

	// ------------------------------------------------------------ 10. the saved profile

	[Fact]
	public void TheSavedProfileComesBackAfterARestart()
	{
		clPlayer p = mStart(10);
		mTap(p, "Options");
		// Turns quality off, which must still be off after the restart.
		mTap(p, "Quality");
		mTap(p, "Back");
		clGameRefs.pProfileManager.mAddShopTokens(300);
		mTap(p, "Shop");
		// With the carousel not moved, Buy takes the opening block, whose stock is read as product
		// 0.
		mTap(p, "Buy");
		int lStock = clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 0);
		int lTokens = clGameRefs.pProfileManager.mGetShopTokens();
		Assert.True(lStock > 0 && lTokens < 300);
		mTap(p, "Back");
		// The first play runs the tutorial, once.
		mTap(p, "Play", 0);
		// This first Play starts the tutorial and clears the profile's tutorial flag.
		mWaitFor(p, () => Menu == 3, 150, "the tutorial");
		mNoErrors();

		// After the restart the quality setting, tokens and stock must come back from the saved
		// profile.
		p = mRestartGame();
		Assert.Null(GameObject.Find("HighQualityFX"));
		Assert.Equal(lTokens, clGameRefs.pProfileManager.mGetShopTokens());
		Assert.Equal(lStock, clGameRefs.pShop.mGetProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, 0));
		mTap(p, "Shop");
		Assert.True(mShows(p, lTokens.ToString()) && mShows(p, "x" + lStock));
		mTap(p, "Back");
		mTap(p, "Play", 0);
		mWaitFor(p, () => Running, 150, "the run");
		p.mWait(30);
		Assert.Equal(-1, Menu);
		// The tutorial was already had before the restart, so this Play starts a normal run.
		Assert.False(clEngine.tutorialModeActive);
		mNoErrors();
	}
}
