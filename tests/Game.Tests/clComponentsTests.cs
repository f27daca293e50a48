// Engine components and public calls that a scene or a caller uses on its own: each placed on objects
// in the stand-in (or called as its caller would), asserting what it does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class clComponentsTests : clTestScene
{
	/// <summary>Takes the notifications a test listens to, with their data.</summary>
	public class clObserver : MonoBehaviour
	{
		/// <summary>
		/// Every notification that reaches the observer, as its letter and data, in arrival order;
		/// each handler is named after the notification it takes, and the popups put their id in
		/// the data.
		/// </summary>
		public readonly List<string> pGot = new List<string>();
		void NTF_A(clNotification n) { pGot.Add("A:" + n.data); }
		void NTF_B(clNotification n) { pGot.Add("B:" + n.data); }
		void NTF_C(clNotification n) { pGot.Add("C:" + n.data); }
	}

	/// <summary>The scene's menu camera (orthographic, size 5.12, at z -10) and "MenuManager".</summary>
	static clMenuManager mMenuManager()
	{
		GameObject lCamera = new GameObject("MenuCamera");
		// At z -10 with size 5.12, the orthographic camera shows 10.24 world units top to bottom,
		// which on the 768 by 1024 screen is 0.01 unit a pixel and 7.68 units across.
		lCamera.transform.position = new Vector3(0, 0, -10);
		Camera c = lCamera.AddComponent<Camera>();
		c.orthographic = true;
		c.orthographicSize = 5.12f;
		clMenuManager lManager = new GameObject("MenuManager").AddComponent<clMenuManager>();
		// The manager is given this camera by hand; mTapAt reads it back through
		// clMenuManager.GetInstance() to turn world points into screen points.
		lManager.pMenuCameraObject = c;
		return lManager;
	}

	static GameObject mChild(string aName, Transform aParent, float aX = 0, float aY = 0)
	{
		GameObject o = new GameObject(aName);
		// The parent is set first because the parent setter keeps the world position, so the local
		// position set next is what places the child relative to its parent.
		o.transform.parent = aParent;
		o.transform.localPosition = new Vector3(aX, aY, 0);
		return o;
	}

	static TextMesh mText(Transform aParent) { return mChild("Text", aParent).AddComponent<TextMesh>(); }

	static clMenuTouchComponent mButton(Transform aParent, float aX, float aY)
	{
		// The touch component's BoxCollider2D is read back right after AddComponent and sized 2.4
		// by 0.8 around the button's centre.
		clMenuTouchComponent b = mChild("Button", aParent, aX, aY).AddComponent<clMenuTouchComponent>();
		b.GetComponent<BoxCollider2D>().size = new Vector2(2.4f, 0.8f);
		return b;
	}

	static void mTouch(float aX, float aY, TouchPhase aPhase)
	{
		// Replaces all touches with this single one and runs one frame; the touch stays held in
		// later frames until SetTouches is called with none.
		Input.SetTouches(new Touch { position = new Vector2(aX, aY), phase = aPhase });
		mFrames(1);
	}

	/// <summary>A tap through the menu camera at a world point, as clPlayer.mTouch does it.</summary>
	static void mTapAt(Vector3 aWorld)
	{
		// With the menu camera built above, world (0, 3) becomes screen (384, 812): 384 is the
		// middle of 768, and 512 + 3 / 0.01 = 812.
		Vector3 p = clMenuManager.GetInstance().pMenuCameraObject.WorldToScreenPoint(aWorld);
		mTouch(p.x, p.y, TouchPhase.Began);
		mTouch(p.x, p.y, TouchPhase.Ended);
		// Clears the touch so the next frame sees none and the tap does not carry on as a hold.
		Input.SetTouches();
	}

	/// <summary>A touch at screen height 512 that begins at one x, moves to the other over N frames, then holds still.</summary>
	static void mHold(float aFromX, float aToX, int aFrames, int aStill)
	{
		mTouch(aFromX, 512, TouchPhase.Began);
		// Moves in equal steps that end exactly at aToX; for 650 to 117 over 40 frames, each frame
		// moves 13.325 pixels left.
		for (int i = 1; i <= aFrames; i++) mTouch(aFromX + (aToX - aFromX) * i / aFrames, 512, TouchPhase.Moved);
		for (int i = 0; i < aStill; i++) mTouch(aToX, 512, TouchPhase.Stationary);
	}

	static void mRelease(float aX)
	{
		mTouch(aX, 512, TouchPhase.Ended);
		// Lifts the finger: one Ended frame, then no touches at all in the frames that follow.
		Input.SetTouches();
	}

	static float mAlpha(Component aTarget)
	{
		// Alpha of the sprite when the object has one, otherwise of its TextMesh; each fader in
		// these tests drives one or the other.
		SpriteRenderer s = aTarget.GetComponent<SpriteRenderer>();
		return s != null ? s.color.a : aTarget.GetComponent<TextMesh>().color.a;
	}

	[Fact]
	public void MenuColorFader_EachStyleReachesItsEndState()
	{
		clMenuColorFader lIn = null, lOut = null, lLoop = null, lOnce = null;
		Func<string, clMenuColorFader.STYLE, bool, clMenuColorFader> lMake = (aName, aStyle, aSprite) =>
		{
			GameObject o = new GameObject(aName);
			if (aSprite) o.AddComponent<SpriteRenderer>(); else o.AddComponent<TextMesh>();
			clMenuColorFader f = o.AddComponent<clMenuColorFader>();
			f.initialState = clMenuColorFader.STATE.STATE_IDLE;
			f.style = aStyle;
			f.interpolationTime = 0.5f;
			return f;
		};
		mBuild(() =>
		{
			lIn = lMake("In", clMenuColorFader.STYLE.STYLE_DEFAULT, true);
			lOut = lMake("Out", clMenuColorFader.STYLE.STYLE_DEFAULT, false);
			lLoop = lMake("Loop", clMenuColorFader.STYLE.STYLE_LOOP, true);
			lOnce = lMake("Once", clMenuColorFader.STYLE.STYLE_LOOP_ONCE, true);
		});
		lIn.FadeIn();
		lOut.FadeOut();
		lLoop.FadeIn();
		lOnce.FadeIn();

		// 15 frames of 1/60 s are 0.25 s, half the 0.5 s interpolation time, so both plain fades
		// sit near alpha 0.5.
		mFrames(15);
		Assert.InRange(mAlpha(lIn), 0.4f, 0.6f);
		Assert.InRange(mAlpha(lOut), 0.4f, 0.6f);
		Assert.False(lIn.IsIdle());

		// 0.75 s: the plain fades have ended; the looping ones are on their way back out.
		mFrames(30);
		// 45 frames make 0.75 s: the 0.5 s fades are done, and the looping ones are 0.25 s into
		// their fade back out, so again near half.
		Assert.Equal(1f, mAlpha(lIn));
		Assert.True(lIn.IsIdle());
		Assert.Equal(0f, mAlpha(lOut));
		Assert.True(lOut.IsIdle());
		Assert.InRange(mAlpha(lLoop), 0.3f, 0.7f);
		Assert.InRange(mAlpha(lOnce), 0.3f, 0.7f);
		Assert.False(lOnce.IsIdle());

		// 1.25 s: the loop fades in again; loop-once has stopped, faded out.
		mFrames(30);
		// 75 frames make 1.25 s: the loop is 0.25 s into its second fade in, so one more frame
		// must raise its alpha; loop-once finished its single in-and-out at 1 s.
		float lLoopAlpha = mAlpha(lLoop);
		mFrames(1);
		Assert.InRange(lLoopAlpha, 0.3f, 0.7f);
		Assert.True(mAlpha(lLoop) > lLoopAlpha);
		Assert.False(lLoop.IsIdle());
		Assert.Equal(0f, mAlpha(lOnce));
		Assert.True(lOnce.IsIdle());
		mNoErrors();
	}

	[Fact]
	public void FadeShadow_FadesInUnderTheMenuManager_FadesOutOnRequest_ThenIsDestroyed()
	{
		clMenuManager lManager = null;
		clFadeShadow lShadow = null;
		mBuild(() =>
		{
			lManager = mMenuManager();
			GameObject o = new GameObject("Shadow");
			o.AddComponent<SpriteRenderer>();
			clMenuColorFader f = o.AddComponent<clMenuColorFader>();
			f.fadedOutColor = new Color(0, 0, 0, 0);
			f.fadedInColor = new Color(0, 0, 0, 0.6f);
			f.interpolationTime = 0.25f;
			lShadow = o.AddComponent<clFadeShadow>();
			lShadow.fader = f;
		});
		mFrames(1);
		// One frame is 1/60 s of the 0.25 s fade, 1/15 of the way to 0.6, so the alpha is about
		// 0.04, and by then the shadow has moved under the menu manager.
		Assert.Same(lManager.transform, lShadow.transform.parent);
		Assert.InRange(mAlpha(lShadow), 0.01f, 0.1f);

		mFrames(30);
		// 31 frames are over 0.5 s, twice the fade time, so the alpha has reached the faded-in
		// 0.6.
		Assert.Equal(0.6f, mAlpha(lShadow), 3);

		lShadow.RequestfadeOut();
		// Steps one frame at a time, at most 30 frames (0.5 s), until the fade-out reaches 0, so
		// the destroy delay below counts from that frame.
		for (int i = 0; i < 30 && mAlpha(lShadow) > 0; i++) mFrames(1);
		Assert.Equal(0f, mAlpha(lShadow));
		// Destroyed 0.1 s after the fade-out ends.
		mFrames(4);
		// 0.1 s is 6 frames, so 4 and 8 frames leave room on either side of the moment the
		// fade-out counts as ended.
		Assert.True(lShadow != null);
		mFrames(4);
		Assert.True(lShadow == null);
		mNoErrors();
	}

	[Fact]
	public void TextParticle_ShowsItsTextFadesInAndDiesAfterItsLifeTime()
	{
		clTextParticle lParticle = null;
		TextMesh lText = null;
		mBuild(() =>
		{
			GameObject o = new GameObject("Particle");
			lText = o.AddComponent<TextMesh>();
			clMenuColorFader f = o.AddComponent<clMenuColorFader>();
			f.interpolationTime = 0.25f;
			lParticle = o.AddComponent<clTextParticle>();
			lParticle.txtText = lText;
			lParticle.colorFader = f;
			lParticle.lifeTime = 0.5f;
		});
		// Nothing ticks until it is activated.
		mFrames(60);
		// A full second, longer than the 0.5 s life time, has passed, yet the particle lives
		// because its life only counts once it is activated.
		Assert.True(lParticle != null);
		Assert.Equal(0f, lText.color.a);

		lParticle.ActivateWithText("+5");
		Assert.Equal("+5", lText.text);
		mFrames(8);
		// 8 frames are about 0.13 s of the 0.25 s fade, a little over half.
		Assert.InRange(lText.color.a, 0.2f, 0.8f);
		mFrames(20);
		// 28 frames, about 0.47 s, are past the fade but under the 30 frames of the 0.5 s life
		// time.
		Assert.Equal(1f, lText.color.a);
		Assert.True(lParticle != null);
		mFrames(4);
		// 32 frames since activation are past the 30-frame life time, so the particle is gone.
		Assert.True(lParticle == null);
		mNoErrors();
	}

	[Fact]
	public void MenuGauge_SetValueClampsAndScalesTheSpriteAlongItsAxis()
	{
		clMenuGauge lHorizontal = null, lVertical = null;
		GameObject lBar = null;
		mBuild(() =>
		{
			GameObject h = new GameObject("Horizontal");
			h.AddComponent<SpriteRenderer>();
			h.transform.localScale = new Vector3(1, 0.7f, 1);
			lHorizontal = h.AddComponent<clMenuGauge>();
			lHorizontal.scaleEmpty = 0.5f;
			lHorizontal.scaleFull = 2.5f;
			lBar = new GameObject("Bar");
			lBar.AddComponent<SpriteRenderer>();
			lBar.transform.localScale = new Vector3(3, 1, 1);
			lVertical = new GameObject("Vertical").AddComponent<clMenuGauge>();
			lVertical.target = lBar;
			lVertical.gaugeType = clMenuGauge.GAUGE_TYPE.VERTICAL;
			lVertical.scaleFull = 2f;
		});
		Transform t = lHorizontal.transform;
		// Value 0.25 maps between scaleEmpty and scaleFull: 0.5 + (2.5 − 0.5) × 0.25 = 1 on x,
		// while y keeps its 0.7.
		lHorizontal.SetValue(0.25f);
		Assert.Equal(1f, t.localScale.x, 4);
		Assert.Equal(0.7f, t.localScale.y, 4);
		// 3 is clamped to 1, which gives the full 2.5; the -2 below is clamped to 0, which gives
		// the empty 0.5.
		lHorizontal.SetValue(3f);
		Assert.Equal(1f, lHorizontal.value);
		Assert.Equal(2.5f, t.localScale.x, 4);
		lHorizontal.SetValue(-2f);
		Assert.Equal(0f, lHorizontal.value);
		Assert.Equal(0.5f, t.localScale.x, 4);

		// With a target set, the vertical gauge scales the target's y and not itself: 0.75 of the
		// full 2 gives 1.5, and x keeps its 3.
		lVertical.SetValue(0.75f);
		Assert.Equal(1.5f, lBar.transform.localScale.y, 4);
		Assert.Equal(3f, lBar.transform.localScale.x, 4);
		Assert.Equal(Vector3.one, lVertical.transform.localScale);
		mNoErrors();
	}

	[Fact]
	public void Tutorial_ShowsItsPivotOnStart_HideAndDestroyHidesItThenDestroysAfterOneSecond()
	{
		clTutorial lTutorial = null;
		clMenuPositionComponent lPivot = null;
		mBuild(() =>
		{
			GameObject o = new GameObject("Tutorial");
			lPivot = mChild("Pivot", o.transform).AddComponent<clMenuPositionComponent>();
			lPivot.startHidden = true;
			lTutorial = o.AddComponent<clTutorial>();
			lTutorial.pivot = lPivot;
		});
		// startHidden puts the pivot 12 units up as soon as it is built; 30 frames (0.5 s) later
		// the start has brought it down to 0.
		Assert.Equal(12f, lPivot.transform.localPosition.y);
		mFrames(30);
		Assert.Equal(0f, lPivot.transform.localPosition.y);

		clTutorial.HideAndDestroy();
		mFrames(30);
		Assert.Equal(12f, lPivot.transform.localPosition.y);
		Assert.True(lTutorial != null);
		// 30 + 32 = 62 frames, just over the 60 frames of one second, and by then the tutorial and
		// its pivot child are both gone.
		mFrames(32);
		Assert.True(lTutorial == null);
		Assert.True(lPivot == null);
		mNoErrors();
	}

	[Fact]
	public void PopupYesNoAndYesNoCancel_SetTheirTexts_EachButtonPostsItsNotificationWithThePopupId()
	{
		clPopupYesNo lYesNo = null;
		clPopupYesNoCancel lCancel = null;
		clObserver lObserver = null;
		mBuild(() =>
		{
			mMenuManager();
			GameObject a = new GameObject("PopupYesNo");
			lYesNo = a.AddComponent<clPopupYesNo>();
			lYesNo.pivot = mChild("Pivot", a.transform).AddComponent<clMenuPositionComponent>();
			lYesNo.caption = mText(a.transform);
			lYesNo.message = mText(a.transform);
			lYesNo.buttonA = mButton(a.transform, -2, -1);
			lYesNo.buttonAText = mText(lYesNo.buttonA.transform);
			lYesNo.buttonB = mButton(a.transform, -2, -2);
			lYesNo.buttonBText = mText(lYesNo.buttonB.transform);
			GameObject b = new GameObject("PopupYesNoCancel");
			lCancel = b.AddComponent<clPopupYesNoCancel>();
			lCancel.pivot = mChild("Pivot", b.transform).AddComponent<clMenuPositionComponent>();
			lCancel.caption = mText(b.transform);
			lCancel.message = mText(b.transform);
			lCancel.buttonA = mButton(b.transform, 2, -1);
			lCancel.buttonAText = mText(lCancel.buttonA.transform);
			lCancel.buttonB = mButton(b.transform, 2, -2);
			lCancel.buttonBText = mText(lCancel.buttonB.transform);
			lCancel.buttonC = mButton(b.transform, 2, -3);
			lCancel.buttonCText = mText(lCancel.buttonC.transform);
			lObserver = new GameObject("Observer").AddComponent<clObserver>();
		});
		mFrames(1);
		// Registers for the three names the buttons will post, which match the observer's handler
		// names.
		foreach (string n in new[] { "NTF_A", "NTF_B", "NTF_C" }) clNotificationCenter.AddObserver(lObserver, n);

		// The way the popup manager fills a popup: the id first, then texts and notifications.
		lYesNo.popupID = 7;
		lYesNo.SetCaption("Quit");
		lYesNo.SetMessage("Sure?");
		lYesNo.SetButtonAText("Yes");
		lYesNo.SetButtonANotification("NTF_A");
		lYesNo.SetButtonBText("No");
		lYesNo.SetButtonBNotification("NTF_B");
		lCancel.popupID = 8;
		lCancel.SetCaption("Save");
		lCancel.SetMessage("Keep it?");
		lCancel.SetButtonAText("Yes");
		lCancel.SetButtonANotification("NTF_A");
		lCancel.SetButtonBText("No");
		lCancel.SetButtonBNotification("NTF_B");
		lCancel.SetButtonCText("Cancel");
		lCancel.SetButtonCNotification("NTF_C");
		Assert.Equal(new[] { "Quit", "Sure?", "Yes", "No" }, new[] { lYesNo.caption, lYesNo.message, lYesNo.buttonAText, lYesNo.buttonBText }.Select(t => t.text));
		Assert.Equal(new[] { "Save", "Keep it?", "Yes", "No", "Cancel" },
			new[] { lCancel.caption, lCancel.message, lCancel.buttonAText, lCancel.buttonBText, lCancel.buttonCText }.Select(t => t.text));

		// Every button lies between world y -3.4 and -0.6, so a tap at (0, 3) hits none of them
		// and must post nothing.
		mTapAt(new Vector3(0, 3, 0));
		Assert.Empty(lObserver.pGot);
		// Taps each button at its world centre in turn; each posts its own notification carrying
		// its popup's id, which gives the order asserted below.
		foreach (clMenuTouchComponent b in new[] { lYesNo.buttonA, lYesNo.buttonB, lCancel.buttonA, lCancel.buttonB, lCancel.buttonC }) mTapAt(b.transform.position);
		Assert.Equal(new[] { "A:7", "B:7", "A:8", "B:8", "C:8" }, lObserver.pGot);
		Assert.DoesNotContain(pLog, l => l.StartsWith("ERROR"));
		mNoErrors();
	}

	[Fact]
	public void SwipeControl_DragsFlingsSpringsBackAtTheEndsTravelsSnapsAndHoldsTheInputLock()
	{
		// Seeded so any random choice the scene makes is the same on every run.
		UnityEngine.Random.InitState(1);
		clSwipeControl lSwipe = null, lOther = null;
		mBuild(() =>
		{
			EngineHost.DeclareLayer("SwipeControl");
			mMenuManager();
			GameObject c = new GameObject("Carousel");
			lSwipe = c.AddComponent<clSwipeControl>();
			c.GetComponent<BoxCollider2D>().size = new Vector2(7.68f, 3f);
			lSwipe.blockSize = new Vector2(3, 3);
			lSwipe.blockSpacing = new Vector2(1, 0);
			for (int i = 0; i < 2; i++) lSwipe.blocks.Add(new GameObject("Block" + i).AddComponent<clSwipeControlBlock>());
			// A second, untouched carousel below, updated after the first: it leaves the grip alone.
			lOther = new GameObject("Other").AddComponent<clSwipeControl>();
			lOther.transform.position = new Vector3(0, -4, 0);
			lOther.blocks.Add(new GameObject("OtherBlock").AddComponent<clSwipeControlBlock>());
		});
		// Two blocks from the build plus four appended make the six whose positions are checked
		// below.
		for (int i = 0; i < 4; i++) lSwipe.AppendBlock();
		// Adding the control moves its object to the declared SwipeControl layer.
		Assert.Equal(LayerMask.NameToLayer("SwipeControl"), lSwipe.gameObject.layer);
		// Block i sits 4 i to the right (3 wide, 1 apart); the block at x 0 is the one shown.
		Func<int, float> x = i => lSwipe.blocks[i].transform.position.x;
		Assert.Equal(new[] { 0f, 4f, 8f, 12f, 16f, 20f }, Enumerable.Range(0, 6).Select(x));

		// A slow drag about one block to the left, held still, then let go: it settles on block 1.
		mHold(650, 117, 40, 30);
		// The drag starts at screen x 650, world x 2.66, inside the 7.68-wide collider that spans
		// all 768 pixels; it moves for 40 frames and then holds still for 30.
		Assert.True(clSwipeControl.SwipeControlHasInputLock());
		Assert.InRange(x(1), -1f, 1f);
		// Let go after the still frames, so there is no speed to carry on; 120 frames (2 s) leave
		// time to settle and free the lock.
		mRelease(117);
		mFrames(120);
		Assert.False(clSwipeControl.SwipeControlHasInputLock());
		Assert.Equal(0f, x(1), 3);
		Assert.Equal(1, lSwipe.GetActiveIndex());

		// A quick flick left: it carries on past the nearest block (2) to block 4.
		mHold(500, 200, 5, 0);
		// 300 pixels in 5 frames with no still frames: block 2 is near the centre at release, yet
		// the flick carries the carousel on to block 4.
		Assert.InRange(x(2), -1.5f, 2f);
		mRelease(200);
		mFrames(150);
		Assert.Equal(0f, x(4), 3);
		Assert.Equal(4, lSwipe.activeIndex);

		// Travel moves to the block over several frames, unlike the snap below, which the test
		// checks at once.
		lSwipe.TravelToBlockIndex(0);
		mFrames(150);
		Assert.Equal(0f, x(0), 3);
		Assert.Equal(0, lSwipe.activeIndex);

		// Past the first block it stops one unit over, and springs back on release.
		mHold(100, 700, 30, 5);
		// Dragging 600 pixels right, past block 0, holds it only 1 unit off centre.
		Assert.Equal(1f, x(0), 3);
		mRelease(700);
		mFrames(120);
		Assert.Equal(0f, x(0), 3);

		// A snap is immediate; past the last block it springs back too.
		lSwipe.SnapToBlockIndex(5);
		Assert.Equal(0f, x(5), 3);
		mHold(700, 100, 30, 5);
		// The same at the far end: dragging left holds block 5 at 1 unit left of centre.
		Assert.Equal(-1f, x(5), 3);
		mRelease(100);
		mFrames(120);
		Assert.Equal(0f, x(5), 3);
		Assert.Equal(5, lSwipe.activeIndex);

		// A destroyed carousel does not keep the input locked.
		mHold(384, 384, 0, 1);
		// A touch at the screen centre, begun and then held for one frame, takes the lock.
		Assert.True(clSwipeControl.SwipeControlHasInputLock());
		UnityEngine.Object.Destroy(lSwipe.gameObject);
		UnityEngine.Object.Destroy(lOther.gameObject);
		// Both carousels go at the end of this frame; with no touch afterwards, the lock is
		// expected to be free.
		mFrames(1);
		Input.SetTouches();
		Assert.False(clSwipeControl.SwipeControlHasInputLock());
		mNoErrors();
	}

	[Fact]
	public void BackgroundManager_ShowsOneBackgroundAtATimeInPlaceOfTheMainCamera_WithItsRobbersHelpPivotsAndCharacter()
	{
		// Seeded so the robbers' delays and chosen animations repeat on every run.
		UnityEngine.Random.InitState(3);
		clBackgroundManager lManager = null;
		GameObject lMainCamera = null;
		mBuild(() =>
		{
			lMainCamera = new GameObject("MainCamera");
			lMainCamera.AddComponent<Camera>();
			lMainCamera.AddComponent<clMainCamera>().deathBackground = mChild("DeathBackground", lMainCamera.transform);
			lManager = new GameObject("BackgroundManager").AddComponent<clBackgroundManager>();
			lManager.backgroundPrefabs = new[] { "Camp", "Trade", "Rob", "Help" };

			GameObject lRob = new GameObject("Rob");
			clBackgroundRobbed r = lRob.AddComponent<clBackgroundRobbed>();
			r.robberAnimators = new[] { mChild("Robber0", lRob.transform).AddComponent<Animator>(), mChild("Robber1", lRob.transform).AddComponent<Animator>() };
			// One timing entry and one flag for each of the two robbers.
			r.timeToAnimate = new float[2];
			r.waitResetAnim = new bool[2];
			// Registered so that Resources.Load finds it under "Backgrounds/Rob"; the manager's
			// own list names it "Rob".
			EngineHost.RegisterPrefab("Backgrounds/Rob", lRob);

			GameObject lHelp = new GameObject("Help");
			clBackgroundHelp h = lHelp.AddComponent<clBackgroundHelp>();
			h.pivotDangerPlace = mChild("Danger", lHelp.transform);
			h.pivotSafePlace = mChild("Safe", lHelp.transform);
			h.randomCharacter = mChild("Characters", lHelp.transform).AddComponent<clRandomCharacter>();
			h.randomCharacter.characters = Enumerable.Range(0, 3).Select(i => mChild("Character" + i, h.randomCharacter.transform)).ToArray();
			foreach (GameObject c in h.randomCharacter.characters) c.AddComponent<Animator>();
			EngineHost.RegisterPrefab("Backgrounds/Help", lHelp);
		});
		mFrames(1);
		// Before any background is requested, the main camera stays on.
		Assert.True(lMainCamera.activeSelf);

		clBackgroundManager.RequestBackground(clBackgroundManager.BG_ID_ROB);
		GameObject lRobbed = lManager.currentBackgroundObject;
		Assert.Same(lManager.transform, lRobbed.transform.parent);
		mFrames(1);
		// The background takes the main camera's place once a frame has run.
		Assert.False(lMainCamera.activeSelf);
		Animator[] lRobbers = Assert.IsType<clBackgroundRobbed>(lManager.currentBackgroundScript).robberAnimators;

		// Each robber: Head_Vertical_f 0.3 from the start, then after 2..4 s animation 3 or 5 for 0.5 s.
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal(0.3f, lRobbers[i].GetFloat("Head_Vertical_f"));
			Assert.Equal(0f, lRobbers[i].GetFloat("Speed_f"));
		}
		// The first frame in which each robber's Animation_int turns non-zero, then the first in
		// which it is back at 0; 0 means not seen yet, which is safe because f starts at 2.
		int[] lOn = new int[2], lOff = new int[2];
		// f counts frames since the request (frame 1 ran above); 280 frames cover the latest 4 s
		// start plus the 0.5 s animation.
		for (int f = 2; f <= 280; f++)
		{
			mFrames(1);
			for (int i = 0; i < 2; i++)
			{
				int v = lRobbers[i].GetInteger("Animation_int");
				if (v != 0 && lOn[i] == 0)
				{
					lOn[i] = f;
					Assert.Contains(v, new[] { 3, 5 });
				}
				if (v == 0 && lOn[i] != 0 && lOff[i] == 0) lOff[i] = f;
			}
		}
		for (int i = 0; i < 2; i++)
		{
			// Starts between frame 120 and 243 (2 to 4.05 s) and lasts 30 to 32 frames, about 0.5
			// s.
			Assert.InRange(lOn[i] / 60f, 2f, 4.05f);
			Assert.InRange(lOff[i] - lOn[i], 30, 32);
		}

		// The next background replaces it; the old instance leaves at once and is destroyed.
		clBackgroundManager.RequestBackground(clBackgroundManager.BG_ID_HELP);
		Assert.True(lRobbed.transform.parent == null);
		mFrames(1);
		Assert.True(lRobbed == null);
		Assert.False(lMainCamera.activeSelf);
		clBackgroundHelp lHelp = Assert.IsType<clBackgroundHelp>(lManager.currentBackgroundScript);
		lHelp.RandomizeHelpRequest();
		Assert.True(lHelp.pivotDangerPlace.activeSelf);
		Assert.False(lHelp.pivotSafePlace.activeSelf);
		lHelp.RandomizeHelpCompleted();
		Assert.False(lHelp.pivotDangerPlace.activeSelf);
		Assert.True(lHelp.pivotSafePlace.activeSelf);

		// Its character: exactly one shown, which takes the salute (1) and crossed-arms (2) poses.
		clRandomCharacter lCharacter = lHelp.randomCharacter;
		int lIndex = lCharacter.ActivateRandomChar();
		Assert.Equal(new[] { lIndex }, Enumerable.Range(0, 3).Where(i => lCharacter.characters[i].activeSelf));
		Animator lAnimator = lCharacter.characters[lIndex].GetComponent<Animator>();
		lCharacter.PlaySaluteAnimation();
		Assert.Equal(1, lAnimator.GetInteger("pState"));
		lCharacter.PlayCrossArmsAnimation();
		Assert.Equal(2, lAnimator.GetInteger("pState"));
		// 9 is past the three characters, and the test expects character 0 to be the one shown
		// then.
		lCharacter.ActivateCharacterWithID(9);
		Assert.Equal(new[] { 0 }, Enumerable.Range(0, 3).Where(i => lCharacter.characters[i].activeSelf));

		clBackgroundManager.RequestBackground(clBackgroundManager.BG_ID_NONE);
		mFrames(1);
		Assert.True(lHelp == null);
		Assert.True(lMainCamera.activeSelf);
		Assert.True(lManager.currentBackgroundScript == null);
		mNoErrors();
	}

	[Fact]
	public void RandomStartActivationAndDisableOnAwake_SwitchObjectsAtTheStart()
	{
		// Seeded so the random picks below repeat; with seed 11 the all-random set turns some
		// objects on and leaves others off.
		UnityEngine.Random.InitState(11);
		clRandomStartActivation lJustOne = null, lAllRandom = null;
		GameObject lDebug = null, lLater = null;
		mBuild(() =>
		{
			lJustOne = new GameObject("JustOne").AddComponent<clRandomStartActivation>();
			lJustOne.mode = clRandomStartActivation.eActivationMode.JUST_ONE;
			lJustOne.objectsToActivate = Enumerable.Range(0, 4).Select(i => new GameObject("One" + i)).ToArray();
			lAllRandom = new GameObject("AllRandom").AddComponent<clRandomStartActivation>();
			lAllRandom.mode = clRandomStartActivation.eActivationMode.ALL_RANDOM;
			lAllRandom.objectsToActivate = Enumerable.Range(0, 8).Select(i => new GameObject("Any" + i)).ToArray();
			lDebug = new GameObject("DebugOnly");
			lDebug.AddComponent<clDEBUG_DisableOnAwake>();
			lLater = new GameObject("DebugLater");
			lLater.SetActive(false);
			lLater.AddComponent<clDEBUG_DisableOnAwake>();
		});
		// Its Awake ran while the scene was built and switched its own object off.
		Assert.False(lDebug.activeSelf);
		// Built inactive, so its Awake waits for SetActive(true), which wakes it and at once turns
		// the object back off.
		lLater.SetActive(true);
		Assert.False(lLater.activeSelf);

		mFrames(1);
		// After one frame both activators have made their picks, one of the four or a random mix
		// of the eight, and switched themselves off.
		Assert.Single(lJustOne.objectsToActivate, o => o.activeSelf);
		Assert.Contains(lAllRandom.objectsToActivate, o => o.activeSelf);
		Assert.Contains(lAllRandom.objectsToActivate, o => !o.activeSelf);
		Assert.False(lJustOne.enabled);
		Assert.False(lAllRandom.enabled);
		mNoErrors();
	}

	[Fact]
	public void RotateOverTimeAndFollowTransform_MoveTheirObjects()
	{
		UnityEngine.Random.InitState(5);
		GameObject lSpin = null, lRandomSpin = null, lTarget = null;
		clFollowTransform lFollower = null;
		mBuild(() =>
		{
			lSpin = new GameObject("Spin");
			lRandomSpin = new GameObject("RandomSpin");
			foreach (GameObject o in new[] { lSpin, lRandomSpin })
			{
				o.transform.rotation = Quaternion.Euler(0, 30, 0);
				o.AddComponent<clRotateOverTime>().rotationVector = new Vector3(0, 90, 0);
			}
			lRandomSpin.GetComponent<clRotateOverTime>().randomDirection = true;
			lTarget = new GameObject("Target");
			lTarget.transform.position = new Vector3(1, 2, 3);
			lFollower = new GameObject("Follower").AddComponent<clFollowTransform>();
			lFollower.targetTransform = lTarget.transform;
			lFollower.offset = new Vector3(0, 1, -5);
		});
		// 60 frames of 1/60 s bring Time.time to about 1 s.
		mFrames(60);
		// The angle follows Time.time: 90 degrees a second from where it started, either way when random.
		Assert.Equal(30f + 90f * Time.time, lSpin.transform.eulerAngles.y, 2);
		// Folds the turn into -180..180: 300 gives (270 + 540) % 360 − 180 = −90 and 120 gives 90,
		// so either way its size is 90 a second.
		float lTurned = (lRandomSpin.transform.eulerAngles.y - 30f + 540f) % 360f - 180f;
		Assert.Equal(90f * Time.time, Math.Abs(lTurned), 2);
		// Target (1, 2, 3) plus offset (0, 1, -5) is (1, 3, -2).
		Assert.Equal(new Vector3(1, 3, -2), lFollower.transform.position);

		lTarget.transform.position = new Vector3(4, 2, 3);
		mFrames(1);
		// One frame after the target moves, the follower has moved with it.
		Assert.Equal(new Vector3(4, 3, -2), lFollower.transform.position);
		mNoErrors();
	}

	[Fact]
	public void QualityManager_SwitchesItsObjectsToTheProfileOrTheGivenQuality()
	{
		clQualityManager lQuality = null;
		mBuild(() =>
		{
			clGameRefs.pProfileManager = new GameObject("ProfileManager").AddComponent<clProfileManager>();
			lQuality = new GameObject("QualityManager").AddComponent<clQualityManager>();
			lQuality.qualityObjects = new[] { new GameObject("FX0"), new GameObject("FX1") };
		});
		// Each profile change is followed by UpdateQualityToProfiles, which switches the objects
		// and the reported quality.
		clGameRefs.pProfileManager.mSetHighQuality(false);
		clQualityManager.UpdateQualityToProfiles();
		Assert.All(lQuality.qualityObjects, o => Assert.False(o.activeSelf));
		Assert.False(clQualityManager.GetHighQuality());

		clGameRefs.pProfileManager.mSetHighQuality(true);
		clQualityManager.UpdateQualityToProfiles();
		Assert.All(lQuality.qualityObjects, o => Assert.True(o.activeSelf));
		Assert.True(clQualityManager.GetHighQuality());

		// SetQuality switches the objects directly, without going through the profile.
		lQuality.SetQuality(false);
		Assert.All(lQuality.qualityObjects, o => Assert.False(o.activeSelf));
		mNoErrors();
	}

	[Fact]
	public void Playfield_GivesItsFolders_ResetEmptiesBothAtTheEndOfTheFrame_AndSwitchesOnAndOff()
	{
		clPlayfield lPlayfield = null;
		mBuild(() =>
		{
			lPlayfield = new GameObject("Playfield").AddComponent<clPlayfield>();
			lPlayfield.pFolder.pBalls = mChild("Balls", lPlayfield.transform).transform;
			lPlayfield.pFolder.pParticles = mChild("Particles", lPlayfield.transform).transform;
		});
		// Folder 0 holds the balls and 100 the particles; id 1 has no folder.
		Assert.Same(lPlayfield.pFolder.pBalls, lPlayfield.mGetParentFolder(0));
		Assert.Same(lPlayfield.pFolder.pParticles, lPlayfield.mGetParentFolder(100));
		Assert.Null(lPlayfield.mGetParentFolder(1));

		GameObject[] lChildren = { mChild("Ball0", lPlayfield.mGetParentFolder(0)), mChild("Ball1", lPlayfield.mGetParentFolder(0)),
			mChild("Spark", lPlayfield.mGetParentFolder(100)) };
		// The reset destroys what the folders hold, but not at once: the children are still there
		// until the frame ends.
		lPlayfield.mReset();
		Assert.All(lChildren, o => Assert.True(o != null));
		mFrames(1);
		Assert.All(lChildren, o => Assert.True(o == null));
		// The folders themselves survive the reset.
		Assert.True(lPlayfield.pFolder.pBalls != null && lPlayfield.pFolder.pParticles != null);

		lPlayfield.mEnabled(false);
		Assert.False(lPlayfield.gameObject.activeSelf);
		lPlayfield.mEnabled(true);
		Assert.True(lPlayfield.gameObject.activeSelf);
		mNoErrors();
	}

	[Fact]
	public void MainCameraAndMenuCamera_FollowTheRunner_Shake_FallOnDeath_DeathBackground_ViewSize()
	{
		UnityEngine.Random.InitState(1);
		// Seeded so the run repeats the same way every time.
		clPlayer lPlayer = mStartGame();
		clMainCamera lCamera = clGameRefs.pMainCamera.pScript;
		Transform c = lCamera.transform;
		// No run: the fixed pose; the death background is off until asked for.
		Assert.Equal(lCamera.cDEFAULT_POS, c.position);
		Assert.False(lCamera.deathBackground.activeSelf);
		lCamera.SetDeathBackgroundState(true);
		Assert.True(lCamera.deathBackground.activeSelf);
		lCamera.SetDeathBackgroundState(false);
		Assert.False(lCamera.deathBackground.activeSelf);

		// Play, then one second, then Skip, then half a second: the run is under way and the
		// camera has caught up with the runner.
		Assert.True(lPlayer.mTap("Play"));
		lPlayer.mWait(60);
		Assert.True(lPlayer.mTap("Skip"));
		lPlayer.mWait(30);
		clJumper lRunner = clGameRefs.pEngine.pScript.jumper;
		Vector3 d = c.position - lRunner.transform.position;
		Assert.Equal(0f, d.x, 4);
		// Behind and above the runner: level on x, 3.83 to 3.9 higher and 8.3 back.
		Assert.InRange(d.y, 3.83f, 3.9f);
		Assert.Equal(-8.3f, d.z, 3);

		// A shake jitters it for 0.5 s, then it is back on the runner.
		lCamera.Shake(0.5f);
		bool lJitter = false;
		// The first 20 frames, a third of a second and inside the 0.5 s shake, must stay under
		// 0.05 from the runner's x and stray past 0.0001 at least once.
		for (int i = 0; i < 20; i++)
		{
			lPlayer.mWait(1);
			float dx = Math.Abs(c.position.x - lRunner.transform.position.x);
			Assert.True(dx < 0.05f);
			lJitter |= dx > 1e-4f;
		}
		Assert.True(lJitter);
		// 40 frames, two thirds of a second, are past the shake, so the next five frames follow
		// the runner's x exactly.
		lPlayer.mWait(20);
		for (int i = 0; i < 5; i++)
		{
			lPlayer.mWait(1);
			Assert.Equal(lRunner.transform.position.x, c.position.x, 4);
		}

		// The runner dies: the camera drops toward height 0.
		lRunner.NotifyEnemyOfContact(1f, 0);
		lPlayer.mWait(40);
		Assert.True(clGameRefs.pEngine != null);
		Assert.InRange(c.position.y, -0.3f, 0.3f);

		clMenuCamera lMenuCamera = clGameRefs.pMenuCamera.pScript;
		Assert.Equal("MenuCamera", clGameRefs.pMenuCamera.pObject.name);
		// The view height is twice the orthographic size, 2 × 5.12 = 10.24, and the width is the
		// height × 768 / 1024 = 7.68.
		Assert.Equal(10.24f, lMenuCamera.pViewSize.pHeight, 3);
		Assert.Equal(7.68f, lMenuCamera.pViewSize.pWidth, 3);
		lMenuCamera.pCamera.orthographicSize = 4f;
		// mSetViewSize recomputes from the new size of 4: 8 high and 6 wide.
		lMenuCamera.mSetViewSize();
		Assert.Equal(8f, lMenuCamera.pViewSize.pHeight, 3);
		Assert.Equal(6f, lMenuCamera.pViewSize.pWidth, 3);
		mNoErrors();
	}
}
