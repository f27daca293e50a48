// The rules the game's parts rest on: shop stock and the saved profile, notifications, timing
// (interpolator, screen fade, colour fades), menus and popups, sound, the carousel's limits, the
// dispenser's tiers, the store stand-in and the engine's life cycle as the game classes use it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class clRulesTests : clTestScene
{
	const int cCONS = clShopDefs.cSHOP_CATEGORY_CONSUMABLES;
	const int cCHAR = clShopDefs.cSHOP_CATEGORY_CHARACTERS;
	const int cCOIN = clShopDefs.cSHOP_CATEGORY_COINS;

	/// <summary>An observer with a method taking the notification and one taking nothing.</summary>
	public class clProbe : MonoBehaviour
	{
		public List<clNotification> pHeard = new List<clNotification>();
		public int pPlain;
		public Action pOnPost;
		public void NTF_A(clNotification aNotification) { pHeard.Add(aNotification); if (pOnPost != null) pOnPost(); }
		public void NTF_B() { pPlain++; }
	}

	/// <summary>An observer without the notification's method.</summary>
	public class clDeaf : MonoBehaviour { }

	static T mMake<T>(string aName) where T : Component
	{
		T lComponent = null;
		mBuild(() => lComponent = new GameObject(aName).AddComponent<T>());
		return lComponent;
	}

	/// <summary>A profile manager as a component on its own object, as the game's prefab holds it.</summary>
	static clProfileManager mNewProfile()
	{
		clGameRefs.pProfileManager = mMake<clProfileManager>("ProfileManager");
		return clGameRefs.pProfileManager;
	}

	static void mAssertColor(Color aExpected, Color aActual, float aTolerance = 0.001f)
	{
		Assert.True(Mathf.Abs(aExpected.r - aActual.r) <= aTolerance && Mathf.Abs(aExpected.g - aActual.g) <= aTolerance
			&& Mathf.Abs(aExpected.b - aActual.b) <= aTolerance && Mathf.Abs(aExpected.a - aActual.a) <= aTolerance,
			"expected " + aExpected + ", got " + aActual);
	}

	static List<string> mPlaying()
	{
		return EngineHost.FindAll<AudioSource>().Where(a => a.isPlaying).Select(a => a.clip.name).ToList();
	}

	// ------------------------------------------------------------ shop and profile

	[Fact]
	public void Shop_StockRules()
	{
		clProfileManager lProfile = mNewProfile();
		clShop s = clGameRefs.pShop;

		// Each category of the shop's definition holds its product table.
		Assert.Equal(new[] { clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF, clCategoryCharactersDefs.cSHOP_CATEGORY_CHARACTERS_PRODUCTS_DEF, clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF },
			new[] { clShopDefs.cSHOP_DEF.pConsumables.pProducts, clShopDefs.cSHOP_DEF.pCharacters.pProducts, clShopDefs.cSHOP_DEF.pCoins.pProducts });

		// Decrements stop at 0; increments stop at 999.
		Assert.Equal(2, s.mGetProductStock(cCONS, 9));
		for (int i = 0; i < 3; i++) s.mDecProductStock(cCONS, 9);
		Assert.Equal(0, s.mGetProductStock(cCONS, 9));
		s.mSetProductStock(cCONS, 0, 998);
		s.mIncProductStock(cCONS, 0);
		s.mIncProductStock(cCONS, 0);
		Assert.Equal(999, s.mGetProductStock(cCONS, 0));

		// Out of range: -1 on reads, writes ignored.
		Assert.Equal(-1, s.mGetProductStock(clShop.cSHOP_CATEGORY_COUNT, 0));
		Assert.Equal(-1, s.mGetProductStock(cCONS, clShop.cSHOP_PRODUCT_COUNT));
		Assert.Equal(-1, s.mGetProductLevel(cCONS, clShop.cSHOP_PRODUCT_COUNT));
		s.mSetProductStock(cCONS, clShop.cSHOP_PRODUCT_COUNT, 5);
		s.mIncProductStock(clShop.cSHOP_CATEGORY_COUNT, 0);
		s.mDecProductStock(cCONS, clShop.cSHOP_PRODUCT_COUNT);

		// Characters are offered only while not owned, and buying one twice does not stack.
		Assert.False(s.mIsProductAvailable(cCHAR, 0));
		Assert.True(s.mIsProductAvailable(cCHAR, 1));
		s.mBuyProduct(cCHAR, 1);
		s.mBuyProduct(cCHAR, 1);
		Assert.Equal(1, s.mGetProductStock(cCHAR, 1));
		Assert.False(s.mIsProductAvailable(cCHAR, 1));
		Assert.True(s.mIsProductAvailable(cCONS, 0));
		Assert.True(s.mIsProductAvailable(cCOIN, 0));
		Assert.False(s.mIsProductAvailable(5, 0));

		// Consumables add their pack quantity, past the cap of the increments.
		s.mBuyProduct(cCONS, 0);
		Assert.Equal(999 + clCategoryConsumablesDefs.cSHOP_CATEGORY_CONSUMABLES_PRODUCTS_DEF[0].pQuantity, s.mGetProductStock(cCONS, 0));

		// Coins go to the profile's tokens, not the shop, and are saved at once.
		lProfile.mAddShopTokens(5);
		s.mBuyProduct(cCOIN, clCategoryCoinsDefs.cSHOP_PRODUCT_COINS_A);
		int lTokens = 5 + clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[0].pQuantity;
		Assert.Equal(lTokens, lProfile.mGetShopTokens());
		Assert.Equal(0, clGameRefs.pShop.mGetProductStock(cCOIN, 0));
		clProfileManager lReread = mNewProfile();
		Assert.True(lReread.pDataExists);
		Assert.Equal(lTokens, lReread.mGetShopTokens());
		mNoErrors();
	}

	[Fact]
	public void Profile_SaveLoadRoundTrip()
	{
		clProfileManager lFirst = mNewProfile();
		Assert.False(lFirst.pDataExists);
		lFirst.mSetScore(1234);
		lFirst.mAddShopTokens(50);
		lFirst.mAddShopTokens(-8);
		lFirst.mSetTutorial(false);
		lFirst.mSetHighQuality(false);
		lFirst.mSetPrefsLanguage(3);
		clGameRefs.pShop.mSetProductStock(cCONS, 6, 77);
		clGameRefs.pShop.mBuyProduct(cCHAR, clCategoryCharactersDefs.cSHOP_PRODUCT_NO_ADS);
		lFirst.mSaveData();

		// A new profile manager on the same folder (a second launch) reads it all back.
		clProfileManager lSecond = mNewProfile();
		Assert.NotSame(lFirst, lSecond);
		Assert.True(lSecond.pDataExists);
		Assert.Equal(1234, lSecond.mGetScore());
		Assert.Equal(42, lSecond.mGetShopTokens());
		Assert.False(lSecond.mGetTutorial());
		Assert.False(lSecond.mGetHighQuality());
		Assert.Equal(3, lSecond.mGetPrefsLanguage());
		Assert.Equal(77, clGameRefs.pShop.mGetProductStock(cCONS, 6));
		Assert.Equal(50, clGameRefs.pShop.mGetProductStock(cCONS, 8));
		Assert.True(lSecond.mGetNoAds());

		// Another folder holds no save: a new profile.
		Application.persistentDataPath = System.IO.Path.Combine(pDataFolder, "other");
		Assert.False(mNewProfile().pDataExists);
		mNoErrors();
	}

	[Fact]
	public void Profile_BestScoreAndNewDefaults()
	{
		clProfileManager p = mNewProfile();
		Assert.True(p.mGetTutorial());
		Assert.True(p.mGetHighQuality());
		Assert.Equal(0, p.mGetScore());
		Assert.Equal(0, p.mGetShopTokens());
		Assert.False(p.mGetNoAds());

		p.mSetScore(500);
		p.mSetScore(120);
		Assert.Equal(500, p.mGetScore());
		p.mSetScore(501);
		Assert.Equal(501, p.mGetScore());
	}

	// ------------------------------------------------------------ notifications

	[Fact]
	public void NotificationCenter_Delivery()
	{
		clProbe a = mMake<clProbe>("A"), b = mMake<clProbe>("B"), c = mMake<clProbe>("C"), lLate = mMake<clProbe>("Late");
		clDeaf lDeaf = mMake<clDeaf>("Deaf");
		clNotificationCenter.AddObserver(a, "NTF_A");
		clNotificationCenter.AddObserver(lDeaf, "NTF_A");
		clNotificationCenter.AddObserver(b, "NTF_A");
		clNotificationCenter.AddObserver(c, "NTF_A");

		// With the parameter: sender, name and data; the observer without the method is passed over.
		clNotificationCenter.PostNotification(lDeaf, "NTF_A", "7");
		foreach (clProbe p in new[] { a, b, c })
		{
			clNotification n = Assert.Single(p.pHeard);
			Assert.Same(lDeaf, n.sender);
			Assert.Equal("NTF_A", n.name);
			Assert.Equal("7", n.data);
		}
		clNotificationCenter.PostNotification(a, "NTF_A");
		Assert.Null(a.pHeard[1].data);

		// Without the parameter.
		clNotificationCenter.AddObserver(c, "NTF_B");
		clNotificationCenter.PostNotification(a, "NTF_B");
		Assert.Equal(1, c.pPlain);

		// A destroyed observer is passed over.
		UnityEngine.Object.Destroy(b.gameObject);
		mFrames(1);
		clNotificationCenter.PostNotification(a, "NTF_A");
		Assert.Equal(2, b.pHeard.Count);
		Assert.Equal(3, c.pHeard.Count);

		// An observer removes itself and adds another during a post: the rest still hear this post,
		// the removed one hears no more, the added one hears the next.
		a.pOnPost = () => { clNotificationCenter.RemoveObserver(a, "NTF_A"); clNotificationCenter.AddObserver(lLate, "NTF_A"); };
		clNotificationCenter.PostNotification(c, "NTF_A");
		Assert.Equal(4, a.pHeard.Count);
		Assert.Equal(4, c.pHeard.Count);
		clNotificationCenter.PostNotification(c, "NTF_A");
		Assert.Equal(4, a.pHeard.Count);
		Assert.Equal(5, c.pHeard.Count);
		Assert.Single(lLate.pHeard);

		// Removing one never added, and posting a name nobody observes, do nothing.
		clNotificationCenter.RemoveObserver(lLate, "NTF_NEVER");
		clNotificationCenter.RemoveObserver(lDeaf, "NTF_B");
		clNotificationCenter.PostNotification(c, "NTF_NEVER");
		Assert.Equal(1, c.pPlain);
	}

	// ------------------------------------------------------------ timing

	[Fact]
	public void Interpolator_LinearOnUnscaledTime()
	{
		Time.timeScale = 0;
		clInterpolator i = new clInterpolator(0.5f, 0, 0, false);
		mFrames(5);
		Assert.Equal(0, i.process());
		Assert.Equal(0f, i.currentIntepolationValue);

		// Runs 0 to 1 in 0.5 s (30 frames) although the game time stands still.
		i.start();
		int lReached = 0;
		for (int f = 1; f <= 40; f++)
		{
			mFrames(1);
			int r = i.process();
			if (lReached == 0 && r == 1) lReached = f;
			if (lReached == 0) Assert.InRange(i.currentIntepolationValue, f / 30f - 0.01f, f / 30f + 0.01f);
		}
		Assert.InRange(lReached, 30, 31);
		Assert.Equal(0f, Time.deltaTime);
		Assert.Equal(1, i.process());
		Assert.Equal(1f, i.currentIntepolationValue);

		// reset: back to 0 and stopped until start.
		i.reset();
		mFrames(5);
		Assert.Equal(0, i.process());
		Assert.Equal(0f, i.currentIntepolationValue);

		// updateParameters: the next run takes the new time.
		i.updateParameters(1f, 0, 0);
		i.start();
		for (int f = 0; f < 30; f++) { mFrames(1); Assert.Equal(0, i.process()); }
		Assert.InRange(i.currentIntepolationValue, 0.49f, 0.51f);
	}

	[Fact]
	public void ScreenFader_FadesAndStartsAnew()
	{
		mFrames(1);
		Time.timeScale = 0;
		Assert.Null(GameObject.Find("ScreenFader"));
		Assert.True(clScreenFader.mFade(-10, Color.white, 1, 0, 0.25f, true));
		SpriteRenderer lSprite = GameObject.Find("ScreenFader").GetComponent<SpriteRenderer>();
		mAssertColor(new Color(1, 1, 1, 1), lSprite.color);
		Assert.True(lSprite.enabled);

		// Linear from 1 to 0 over 0.25 s (15 frames) on unscaled time; false once it arrives.
		int lCalls = 0;
		bool lRunning = true;
		while (lRunning && lCalls < 30)
		{
			mFrames(1);
			lRunning = clScreenFader.mFade(-10, Color.white, 1, 0, 0.25f, true);
			lCalls++;
			if (lRunning) Assert.InRange(lSprite.color.a, 1 - lCalls / 15f - 0.01f, 1 - lCalls / 15f + 0.01f);
		}
		Assert.InRange(lCalls, 15, 16);
		Assert.Equal(0f, lSprite.color.a);
		Assert.False(lSprite.enabled);

		// The next call starts anew at `from`, on the same object.
		mFrames(1);
		Assert.True(clScreenFader.mFade(-10, Color.white, 1, 0, 0.25f, true));
		Assert.Equal(1f, lSprite.color.a);
		Assert.True(lSprite.enabled);
		Assert.Single(EngineHost.SceneObjects(), o => o.name == "ScreenFader");

		// A fade that covers the screen stays shown at its end.
		for (int f = 0; f < 16; f++) { mFrames(1); clScreenFader.mFade(-10, Color.white, 1, 0, 0.25f, true); }
		int lCovering = 0;
		do { mFrames(1); lCovering++; } while (clScreenFader.mFade(-10, Color.red, 0, 1, 0.25f, false) && lCovering < 30);
		mAssertColor(new Color(1, 0, 0, 1), lSprite.color);
		Assert.True(lSprite.enabled);
	}

	[Fact]
	public void MenuColorFader_ColourRules()
	{
		Func<clMenuColorFader.STYLE, bool, clMenuColorFader> lMake = (aStyle, aLerpRgb) =>
		{
			clMenuColorFader f = null;
			mBuild(() =>
			{
				GameObject o = new GameObject("Fader");
				o.AddComponent<SpriteRenderer>();
				f = o.AddComponent<clMenuColorFader>();
				f.initialState = clMenuColorFader.STATE.STATE_IDLE;
				f.style = aStyle;
				f.lerpRgb = aLerpRgb;
				f.fadedOutColor = new Color(1, 0, 0, 0);
				f.fadedInColor = new Color(0, 0, 1, 1);
				f.interpolationTime = 0.5f;
			});
			return f;
		};
		clMenuColorFader lAlpha = lMake(clMenuColorFader.STYLE.STYLE_DEFAULT, false);
		clMenuColorFader lRgb = lMake(clMenuColorFader.STYLE.STYLE_DEFAULT, true);
		clMenuColorFader lOnceAlpha = lMake(clMenuColorFader.STYLE.STYLE_LOOP_ONCE, false);
		clMenuColorFader lOnceRgb = lMake(clMenuColorFader.STYLE.STYLE_LOOP_ONCE, true);
		clMenuColorFader lLoop = lMake(clMenuColorFader.STYLE.STYLE_LOOP, false);

		// A looping fader is never idle, not even in its idle state before any fade.
		Assert.Equal(clMenuColorFader.STATE.STATE_IDLE, lLoop.currentState);
		Assert.False(lLoop.IsIdle());
		Assert.True(lAlpha.IsIdle());
		foreach (clMenuColorFader f in new[] { lAlpha, lRgb, lOnceAlpha, lOnceRgb }) f.FadeIn();

		// Half way: alpha only keeps the faded-in RGB; lerpRgb blends the RGB too.
		mFrames(15);
		mAssertColor(new Color(0, 0, 1, 0.5f), lAlpha.fadeSprite.color, 0.02f);
		mAssertColor(new Color(0.5f, 0, 0.5f, 0.5f), lRgb.fadeSprite.color, 0.02f);
		mFrames(17);
		mAssertColor(new Color(0, 0, 1, 1), lAlpha.fadeSprite.color);
		mAssertColor(new Color(0, 0, 1, 1), lRgb.fadeSprite.color);

		// LOOP_ONCE comes back out and idles there: the faded-out colour with lerpRgb, the faded-in
		// RGB at the faded-out alpha without.
		mFrames(60);
		Assert.True(lOnceRgb.IsIdle());
		mAssertColor(new Color(1, 0, 0, 0), lOnceRgb.fadeSprite.color);
		Assert.True(lOnceAlpha.IsIdle());
		mAssertColor(new Color(0, 0, 1, 0), lOnceAlpha.fadeSprite.color);
		mNoErrors();
	}

	// ------------------------------------------------------------ menus, popups, sound

	[Fact]
	public void MenuManager_OpensOneAtATime()
	{
		clPlayer p = mStartGame();
		clMenuManager m = clMenuManager.GetInstance();
		Assert.Equal(0, m.activeSubMenuIndex);
		Assert.True(m.pMenuCameraObject.enabled);

		Assert.True(p.mTap("Options"));
		p.mWait(30);
		Assert.Equal(1, m.activeSubMenuIndex);
		List<string> lButtons = p.mButtons().Select(b => b.name).ToList();
		Assert.Contains("Sound", lButtons);
		Assert.DoesNotContain("Play", lButtons);

		// The main menu's observers went with it: its buttons no longer act.
		clNotificationCenter.PostNotification(null, "NTF_SHOP_BTN");
		clNotificationCenter.PostNotification(null, "NTF_OPTIONS_BTN");
		Assert.Equal(1, m.activeSubMenuIndex);

		m.RequestDisableMenuCamera();
		Assert.False(m.pMenuCameraObject.enabled);
		m.RequestClearMenu();
		p.mWait(30);
		Assert.Equal(-1, m.activeSubMenuIndex);
		Assert.Empty(p.mButtons());
		clNotificationCenter.PostNotification(null, "NTF_BACK_BTN_PRESSED");
		Assert.Equal(-1, m.activeSubMenuIndex);
		m.RequestClearMenu();

		// Opening a menu again turns the camera on and registers its buttons again.
		m.RequestMenuIndex(0);
		Assert.True(m.pMenuCameraObject.enabled);
		p.mWait(30);
		Assert.Contains(p.mButtons(), b => b.name == "Play");
		Assert.True(p.mTap("Shop"));
		Assert.Equal(5, m.activeSubMenuIndex);
		mNoErrors();
	}

	[Fact]
	public void PopupManager_IdsDismissAndButtons()
	{
		clPlayer p = mStartGame();
		clPopupManager lPopups = clMenuManager.GetInstance().pPopupManager;
		clProbe lCaller = mMake<clProbe>("Caller");
		clNotificationCenter.AddObserver(lCaller, "NTF_A");
		Func<List<int>> lShown = () => EngineHost.FindAll<clPopupYesNo>().Select(x => x.popupID).ToList();

		Assert.Equal(1, lPopups.RequestPopupOK(0, "First", "one", "OK", "NTF_A", true));
		Assert.Equal(2, lPopups.RequestPopupOK(0, "Second", "two", "OK", "NTF_A", true));
		Assert.Equal(3, lPopups.RequestPopupNoButtons(0, "Third", "three", "wait", true, 0));
		p.mWait(30);
		Assert.Contains("\"First\"", p.mScreen());

		// Dismissing removes that one only (twice: nothing more).
		lPopups.RequestDismissPopUp(1);
		lPopups.RequestDismissPopUp(1);
		p.mWait(1);
		Assert.Equal(new[] { 2, 3 }, lShown());
		Assert.DoesNotContain("\"First\"", p.mScreen());
		Assert.Contains("\"Third\"", p.mScreen());

		// The popup without buttons shows none; pressing the other's button dismisses it, then
		// posts the caller's notification.
		clMenuTouchComponent lButton = Assert.Single(p.mButtons(), b => b.name == "ButtonA");
		List<int> lShownAtPost = null;
		lCaller.pOnPost = () => lShownAtPost = lShown();
		Assert.True(p.mTap("ButtonA"));
		clNotification n = Assert.Single(lCaller.pHeard);
		Assert.Same(lPopups, n.sender);
		Assert.Equal(new[] { 3 }, lShownAtPost);
		Assert.True(lButton == null);
		Assert.Equal(0, clMenuManager.GetInstance().activeSubMenuIndex);

		// An empty notification: dismissed, nothing posted.
		Assert.Equal(4, lPopups.RequestPopupOK(0, "Fourth", "four", "OK", "", true));
		p.mWait(30);
		Assert.True(p.mTap("ButtonA"));
		Assert.Equal(new[] { 3 }, lShown());
		Assert.Single(lCaller.pHeard);
		lPopups.RequestDismissPopUp(3);
		p.mWait(1);
		Assert.Empty(lShown());
		mNoErrors();
	}

	[Fact]
	public void SoundManager_Toggles()
	{
		mStartGame();
		clSoundManager s = clGameRefs.pSoundManager;
		Assert.True(s.mGetSoundCapabilities());
		Assert.True(s.mGetMusicCapabilities());
		s.mSetSoundCapabilities(false);
		s.mSetMusicCapabilities(false);
		Assert.True(s.mGetSoundCapabilities());
		Assert.True(s.mGetMusicCapabilities());

		// Pause holds the effects and resumes them.
		s.mPlaySound(clSoundManager.eSFXSounds.RUN, true);
		Assert.Contains("SnowLoop", mPlaying());
		s.mPause(true);
		mFrames(30);
		Assert.DoesNotContain("SnowLoop", mPlaying());
		s.mPause(false);
		Assert.Contains("SnowLoop", mPlaying());
		s.mStopSound(clSoundManager.eSFXSounds.RUN);
		Assert.DoesNotContain("SnowLoop", mPlaying());

		// Sound off plays nothing; on again plays.
		s.mSetSoundCapabilities(true);
		Assert.False(s.mGetSoundCapabilities());
		s.mPlaySound(clGameDefs.cSOUND_CRASH);
		Assert.DoesNotContain("Crash", mPlaying());
		s.mSetSoundCapabilities(true);
		s.mPlaySound(clGameDefs.cSOUND_CRASH);
		Assert.Contains("Crash", mPlaying());

		// Music: on plays the clip looped; off plays none.
		s.mPlayMusic(clGameDefs.cMUSIC_MENU);
		Assert.Contains(clGameDefs.cMUSIC_NAME_MENU, mPlaying());
		s.mStopMusic();
		s.mSetMusicCapabilities(true);
		Assert.False(s.mGetMusicCapabilities());
		s.mPlayMusic(clGameDefs.cMUSIC_GAME);
		Assert.DoesNotContain(clGameDefs.cMUSIC_NAME_GAME, mPlaying());
		s.mSetMusicCapabilities(true);
		s.mPlayMusic(clGameDefs.cMUSIC_GAME);
		Assert.Contains(clGameDefs.cMUSIC_NAME_GAME, mPlaying());
		Assert.DoesNotContain(clGameDefs.cMUSIC_NAME_MENU, mPlaying());
		mNoErrors();
	}

	// ------------------------------------------------------------ the carousel's limits

	/// <summary>
	/// A carousel of four blocks 2 wide, 0.5 apart (offsets 0, 2.5, 5, 7.5), across the screen
	/// under a menu camera that shows 100 pixels a unit; 100 pixels of drag move it 1.5 units.
	/// </summary>
	clSwipeControl mCarousel(float aTolerance, int aHintMin, int aHintMax)
	{
		EngineHost.DeclareLayer("SwipeControl");
		clSwipeControl s = null;
		mBuild(() =>
		{
			GameObject lCamera = new GameObject("MenuCamera");
			lCamera.transform.position = new Vector3(0, 0, -10);
			Camera c = lCamera.AddComponent<Camera>();
			c.orthographic = true;
			c.orthographicSize = 5.12f;
			new GameObject("MenuManager").AddComponent<clMenuManager>().pMenuCameraObject = c;
			s = new GameObject("Carousel").AddComponent<clSwipeControl>();
			s.GetComponent<BoxCollider2D>().size = new Vector2(7.68f, 3f);
			s.blockSize = new Vector2(2, 2);
			s.blockSpacing = new Vector2(0.5f, 0);
			s.screenToSwipeRatio = 0.02f;
			s.overSwipeTolerance = aTolerance;
			s.hintMinIndex = aHintMin;
			s.hintMaxIndex = aHintMax;
		});
		for (int i = 0; i < 4; i++) s.AppendBlock();
		mFrames(1);
		return s;
	}

	static float mCursorX(clSwipeControl s)
	{
		return s.transform.Cast<Transform>().Single(t => t.name == "Cursor").localPosition.x;
	}

	/// <summary>Holds a touch from one screen x to another (at y 512), still for a while at the end.</summary>
	static void mHold(float aFrom, float aTo, int aFrames)
	{
		Input.SetTouches(new Touch { position = new Vector2(aFrom, 512), phase = TouchPhase.Began });
		mFrames(1);
		for (int i = 1; i <= aFrames + 20; i++)
		{
			Input.SetTouches(new Touch { position = new Vector2(aFrom + (aTo - aFrom) * Math.Min(1f, (float)i / aFrames), 512), phase = TouchPhase.Moved });
			mFrames(1);
		}
	}

	static void mRelease(float aAt)
	{
		Input.SetTouches(new Touch { position = new Vector2(aAt, 512), phase = TouchPhase.Ended });
		mFrames(1);
		Input.SetTouches();
		mFrames(120);
	}

	[Fact]
	public void SwipeControl_ReleaseSnapsToTheNearestBlock()
	{
		clSwipeControl s = mCarousel(1f, 0, 0);
		Assert.Equal(new[] { 0f, 2.5f, 5f, 7.5f }, s.blocks.Select(b => b.transform.localPosition.x));

		// Slow drags, held still, then let go: 1.6 blocks on ends on block 2 (not 1), 0.4 more on
		// stays there (not 3).
		mHold(500, 500 - 267, 60);
		Assert.InRange(mCursorX(s), -4.2f, -3.8f);
		mRelease(500 - 267);
		Assert.Equal(-5f, mCursorX(s), 3);
		Assert.Equal(2, s.activeIndex);
		mHold(500, 500 - 67, 30);
		Assert.InRange(mCursorX(s), -6.2f, -5.8f);
		mRelease(500 - 67);
		Assert.Equal(-5f, mCursorX(s), 3);
		Assert.Equal(2, s.activeIndex);
		Assert.True(s.isIdle);
		mNoErrors();
	}

	[Fact]
	public void SwipeControl_HintIndicesLimitTheCursor()
	{
		// Blocks 1 to 2 of 0..3 only: a drag past either end stops at the tolerance past that block
		// and springs back to it; travel is clamped to them.
		clSwipeControl s = mCarousel(0.5f, 1, 2);
		mHold(200, 700, 20);
		Assert.Equal(-2.5f + 0.5f, mCursorX(s), 3);
		mRelease(700);
		Assert.Equal(-2.5f, mCursorX(s), 3);
		Assert.Equal(1, s.activeIndex);

		mHold(700, 50, 40);
		Assert.Equal(-5f - 0.5f, mCursorX(s), 3);
		mRelease(50);
		Assert.Equal(-5f, mCursorX(s), 3);
		Assert.Equal(2, s.activeIndex);

		s.TravelToBlockIndex(0);
		mFrames(120);
		Assert.Equal(1, s.activeIndex);
		s.TravelToBlockIndex(3);
		mFrames(120);
		Assert.Equal(2, s.activeIndex);

		// A max hint at or past the last block lets the cursor reach the last block.
		s.hintMaxIndex = 9;
		s.AppendBlock();
		s.TravelToBlockIndex(4);
		mFrames(120);
		Assert.Equal(4, s.activeIndex);
	}

	// ------------------------------------------------------------ the run

	[Fact]
	public void Dispenser_TiersSetSpeedAndBatchLimits()
	{
		UnityEngine.Random.InitState(11);
		clPlayer p = mStartGame();
		clGameRefs.pProfileManager.mSetTutorial(false);
		Assert.True(p.mTap("Play"));
		for (int f = 0; f < 300 && (clGameRefs.pEngine == null || clGameRefs.pEngine.pScript.currentState != clEngine.STATE_IDLE); f++) p.mWait(1);
		clEngine e = clGameRefs.pEngine.pScript;
		Assert.Equal(clEngine.STATE_IDLE, e.currentState);

		// The pattern mode has just started. From here no frame runs (the road asks for no batch)
		// and the test drives the dispenser; Time.deltaTime stays 1/60.
		clEnemyDispenser d = e.enemyDispenser;
		clEnemyBase[] lPool = e.enemyFactory.enemyArray;
		Func<List<clEnemyBase>> lObstacles = () => lPool.Where(x => x.isPlaced && x.GetType() == typeof(clEnemyBase)).ToList();
		Action lFreeCoins = () => { foreach (clEnemyBase x in lPool.Where(x => x.isPlaced && x.GetType() != typeof(clEnemyBase))) x.ParentRoadIsGone(); };
		Action<float> lAdvance = aSeconds => { for (int i = 0; i < Mathf.RoundToInt(aSeconds * 60); i++) d.Process(); };
		Func<clEnemyBase, float> lLane = x => (float)Math.Round(x.transform.position.x, 2);
		// One batch (the last one's coins freed): the obstacles it added, its coins on one lane of
		// their own.
		Func<List<clEnemyBase>> lBatch = () =>
		{
			lFreeCoins();
			List<clEnemyBase> lBefore = lObstacles();
			Assert.True(d.EvaluateNextPatternReadyToLoad());
			List<clEnemyBase> lNew = lObstacles().Except(lBefore).ToList();
			float lCoinLane = Assert.Single(lPool.Where(x => x.isPlaced && x is clCoin).Select(lLane).Distinct());
			Assert.DoesNotContain(lCoinLane, lNew.Select(lLane));
			return lNew;
		};

		// Tier 0 (maxEnemyCount 0) for its 6 s: coins only, at its road speed.
		Assert.Equal(clLevelDefs.Level0.defaultScrollFactor, clEngine.scrollFactor);
		lAdvance(5.9f);
		Assert.Empty(lBatch());
		Assert.Equal(clLevelDefs.Level0.defaultScrollFactor, clEngine.scrollFactor);
		Assert.True(d.waveIsCleared);

		// Tier 1: a wave of 2, and no more while 2 (its maxEnemyCount) are out.
		lAdvance(0.2f);
		Assert.Equal(clLevelDefs.Level1.defaultScrollFactor, clEngine.scrollFactor);
		Assert.Equal(2, lBatch().Count);
		Assert.Empty(lBatch());
		Assert.False(d.waveIsCleared);

		// Tier 2 after tier 1's 8 s: waves of 3, but at most 3 out, so one more.
		lAdvance(8f);
		Assert.Single(lBatch());

		// Everything placed goes back under the factory and the road blocks' lists are emptied.
		d.SendEnemiesUnder();
		Assert.All(lPool, x =>
		{
			Assert.False(x.isPlaced);
			Assert.Same(x.factoryParent, x.transform.parent);
			Assert.Equal(x.defaultFactoryPosition, x.transform.localPosition);
		});
		Assert.All(clRoadManager.GetInstance().roadBlocks, r => Assert.Empty(r.enemyList));

		// Long past the last tier it stays there: waves of 3 on distinct lanes, up to its 8.
		lAdvance(300f);
		Assert.Equal(clLevelDefs.Levels[clLevelDefs.Levels.Length - 1].defaultScrollFactor, clEngine.scrollFactor);
		List<clEnemyBase> lWave = lBatch();
		Assert.Equal(3, lWave.Select(lLane).Distinct().Count());
		Assert.Equal(3, lBatch().Count);
		Assert.Equal(2, lBatch().Count);
		Assert.Equal(clLevelDefs.Levels[clLevelDefs.Levels.Length - 1].maxEnemyCount, lObstacles().Count);

		// Halted, it places nothing.
		d.SendEnemiesUnder();
		d.Halt();
		Assert.False(d.EvaluateNextPatternReadyToLoad());
		Assert.DoesNotContain(lPool, x => x.isPlaced);
		mNoErrors();
	}

	[Fact]
	public void Store_AnswersUnpaidUnlessMarked()
	{
		mStartGame();
		clIAPManager lStore = clGameRefs.pIAPManager;
		List<string> lAnswers = new List<string>();
		Action<int, string> lCallback = (aResult, aSku) => lAnswers.Add(aResult + " " + aSku);

		lStore.mPurchaseProduct(clIAPManager.cPRODUCT_NOADS, lCallback);
		lStore.mPurchaseProduct("Coins_B", lCallback);
		lStore.mRestoreTransactions(lCallback);
		Assert.Equal(new[] { "2 noads", "2 Coins_B", "2 " }, lAnswers);
		Assert.False(clGameRefs.pProfileManager.mGetNoAds());
		Assert.Equal(0, clGameRefs.pProfileManager.mGetShopTokens());

		// Only the SKU the test marks pays; it is granted through the shop and saved.
		lStore.mMarkPaidForTest(clIAPManager.cPRODUCT_NOADS);
		lAnswers.Clear();
		lStore.mPurchaseProduct("Coins_B", lCallback);
		lStore.mPurchaseProduct(clIAPManager.cPRODUCT_NOADS, lCallback);
		Assert.Equal(new[] { "2 Coins_B", "1 noads" }, lAnswers);
		Assert.True(clGameRefs.pProfileManager.mGetNoAds());
		Assert.Equal(0, clGameRefs.pProfileManager.mGetShopTokens());
		Assert.True(mNewProfile().mGetNoAds());

		lStore.mMarkPaidForTest("Coins_B");
		lStore.mPurchaseProduct("Coins_B", lCallback);
		Assert.Equal(clCategoryCoinsDefs.cSHOP_CATEGORY_COINS_PRODUCTS_DEF[1].pQuantity, clGameRefs.pProfileManager.mGetShopTokens());
		lStore.mRestoreTransactions(lCallback);
		Assert.Equal("1 ", lAnswers.Last());
		mNoErrors();
	}

	[Fact]
	public void LifeCycle_AsTheGameClassesUseIt()
	{
		clPlayer p = mStartGame();

		// Awake finds the scene's objects: the main camera's holder.
		GameObject lCamera = GameObject.Find("MainCamera");
		Assert.Same(lCamera, clGameRefs.pMainCamera.pObject);
		Assert.Same(lCamera.transform, clGameRefs.pMainCamera.pTransform);
		Assert.Same(lCamera.GetComponent<clMainCamera>(), clGameRefs.pMainCamera.pScript);
		Assert.False(clGameRefs.pMainCamera.pScript.deathBackground.activeSelf);

		// The pause menu's shadow: its Awakes run once the instance is built (the fader took the
		// prefab's faded-out colour), fields point into the instance.
		clMenuManager m = clMenuManager.GetInstance();
		m.RequestMenuIndex(4);
		clFadeShadow lShadow = Assert.Single(EngineHost.FindAll<clFadeShadow>());
		SpriteRenderer lSprite = lShadow.GetComponent<SpriteRenderer>();
		Assert.Same(lShadow.gameObject, lShadow.fader.gameObject);
		mAssertColor(new Color(0, 0, 0, 0), lSprite.color);

		// Start runs before the first Update: one frame on, it sits under the menu manager and
		// its fade has begun.
		p.mWait(1);
		Assert.Same(m.transform, lShadow.transform.parent);
		Assert.InRange(lSprite.color.a, 0.01f, 0.1f);

		// Closing the menu fades it out and destroys it.
		m.RequestMenuIndex(0);
		p.mWait(60);
		Assert.True(lShadow == null);

		// Destroy takes effect at the end of the frame: a dismissed popup is still there, hidden.
		int lId = m.pPopupManager.RequestPopupOK(0, "Caption", "Message", "OK", "", true);
		clPopupYesNo lPopup = Assert.Single(EngineHost.FindAll<clPopupYesNo>());
		m.pPopupManager.RequestDismissPopUp(lId);
		Assert.True(lPopup != null);
		Assert.False(lPopup.gameObject.activeSelf);
		p.mWait(1);
		Assert.True(lPopup == null);

		// The maestro's steps are instances of stepsPrefab, each with its own lane nodes.
		clGameRefs.pProfileManager.mSetTutorial(false);
		Assert.True(p.mTap("Play"));
		p.mWait(40);
		clMaestro lMaestro = clGameRefs.pEngine.pScript.maestro;
		Assert.Equal(clMaestro.STEPS_COUNT, lMaestro.stepsArray.Length);
		for (int a = 0; a < clMaestro.STEPS_COUNT; a++)
		{
			clStep lStep = lMaestro.stepsArray[a];
			Assert.Equal("Step " + a, lStep.name);
			Assert.Same(lMaestro.transform, lStep.transform.parent);
			Assert.All(lStep.nodeArray, n => Assert.Same(lStep.transform, n.transform.parent));
		}
		Assert.Equal(clMaestro.STEPS_COUNT * clMaestro.NODES_PER_STEP, lMaestro.nodesArray.Distinct().Count());
		mNoErrors();
	}
}
