// The start, part 2: does the engine player's part on the engine stand-in. It builds the scene
// (clScene), runs frames at 60 a second of game time, takes typed commands from standard input
// and prints what the screen would show after each one. See shared/player.md and README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public class clPlayer
{
	Camera pMenuCamera;

	public static int Main(string[] aArgs)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string lData = "player-data";
		for (int i = 0; i + 1 < aArgs.Length; i += 2)
		{
			if (aArgs[i] == "--seed") UnityEngine.Random.InitState(int.Parse(aArgs[i + 1]));
			else if (aArgs[i] == "--data") lData = aArgs[i + 1];
			else { Console.Error.WriteLine("usage: player [--seed N] [--data DIR]"); return 2; }
		}
		clPlayer lPlayer = new clPlayer(lData);
		Console.WriteLine(lPlayer.mScreen());
		string lLine;
		while ((lLine = Console.ReadLine()) != null)
		{
			if (lLine.Trim().Length == 0) continue;
			Console.WriteLine("> " + lLine.Trim());
			string lError = lPlayer.mCommand(lLine);
			if (lError != null) Console.WriteLine(lError);
			Console.WriteLine(lPlayer.mScreen());
		}
		return 0;
	}

	/// <summary>Builds the scene with its save folder; the first frames start the game.</summary>
	public clPlayer(string aDataFolder)
	{
		Application.persistentDataPath = System.IO.Path.GetFullPath(aDataFolder);
		clScene.mBuild();
		pMenuCamera = GameObject.Find("MenuCamera").GetComponent<Camera>();
	}

	/// <summary>Runs one typed command; returns why it was refused, or null.</summary>
	public string mCommand(string aLine)
	{
		string[] w = aLine.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
		switch (w[0])
		{
			case "wait": mWait(n.Length > 0 && !float.IsNaN(n[0]) ? (int)n[0] : 1); return null;
			case "screen": return null;
			case "key":
				if (w.Length < 2 || w[1] != "escape") return "keys: escape";
				Input.PressKey(KeyCode.Escape);
				mWait(1);
				return null;
			case "tap":
				if (n.Length == 2 && !float.IsNaN(n[0]) && !float.IsNaN(n[1])) { mTouch(new Vector2(n[0], n[1]), new Vector2(n[0], n[1]), 0); return null; }
				if (w.Length == 2) return mTap(w[1]) ? null : "no button " + w[1] + " on the screen";
				return "tap NAME, or tap X Y";
			case "drag":
				if (n.Length != 5 || n.Any(float.IsNaN)) return "drag X1 Y1 X2 Y2 N";
				mTouch(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]), Math.Max(1, (int)n[4]));
				return null;
		}
		return "commands: wait N, tap NAME, tap X Y, drag X1 Y1 X2 Y2 N, key escape, screen";
	}

	public void mWait(int aFrames)
	{
		for (int i = 0; i < aFrames; i++) EngineHost.Step();
	}

	/// <summary>Touches the centre of the named button, if it is on the screen.</summary>
	public bool mTap(string aName)
	{
		clMenuTouchComponent lButton = mButtons().FirstOrDefault(b => string.Equals(b.name, aName, StringComparison.OrdinalIgnoreCase));
		if (lButton == null) return false;
		Vector2 lPoint = mScreenPoint(lButton.transform.position);
		mTouch(lPoint, lPoint, 0);
		return true;
	}

	/// <summary>
	/// A touch that begins at one screen point, moves to the other over N frames, and is released
	/// over the next frame (N = 0: a tap, held for one frame); then a frame passes with no touch.
	/// </summary>
	public void mTouch(Vector2 aFrom, Vector2 aTo, int aFrames)
	{
		Input.SetTouches(new Touch { position = aFrom, phase = TouchPhase.Began });
		mWait(1);
		for (int i = 1; i <= aFrames; i++)
		{
			Input.SetTouches(new Touch { position = aFrom + (aTo - aFrom) * ((float)i / aFrames), phase = TouchPhase.Moved });
			mWait(1);
		}
		Input.SetTouches(new Touch { position = aTo, phase = TouchPhase.Ended });
		mWait(1);
		Input.SetTouches();
		mWait(1);
	}

	/// <summary>The buttons on the screen: active, enabled, inside the menu camera's view.</summary>
	public List<clMenuTouchComponent> mButtons()
	{
		return EngineHost.FindAll<clMenuTouchComponent>().Where(b => b.enabled && b.GetComponent<BoxCollider2D>().enabled && mOnScreen(b.transform.position)).ToList();
	}

	Vector2 mScreenPoint(Vector3 aWorld)
	{
		Vector3 p = pMenuCamera.WorldToScreenPoint(aWorld);
		return new Vector2(p.x, p.y);
	}

	bool mOnScreen(Vector3 aWorld)
	{
		Vector2 p = mScreenPoint(aWorld);
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	/// <summary>What a person would see: the fade, the menus' texts and buttons, the run, the sound.</summary>
	public string mScreen()
	{
		StringBuilder s = new StringBuilder();
		s.AppendFormat("--- frame {0}, time {1:F2} s{2} ---\n", Time.frameCount, Time.time, Time.timeScale == 0 ? " (paused)" : "");
		GameObject lFader = GameObject.Find("ScreenFader");
		SpriteRenderer lFade = lFader == null ? null : lFader.GetComponent<SpriteRenderer>();
		if (lFade != null && lFade.enabled && lFade.color.a > 0) s.AppendFormat("white fade, alpha {0:F2}\n", lFade.color.a);
		if (clGameRefs.pMainCamera != null && clGameRefs.pMainCamera.pScript.deathBackground.activeInHierarchy) s.Append("death background\n");

		List<KeyValuePair<Vector2, string>> lItems = new List<KeyValuePair<Vector2, string>>();
		foreach (TextMesh t in EngineHost.FindAll<TextMesh>())
		{
			if (t.text.Length > 0 && mOnScreen(t.transform.position))
				lItems.Add(new KeyValuePair<Vector2, string>(mScreenPoint(t.transform.position), "\"" + t.text.Replace("\n", " / ") + "\""));
		}
		foreach (clMenuTouchComponent b in mButtons())
			lItems.Add(new KeyValuePair<Vector2, string>(mScreenPoint(b.transform.position), "[" + b.name + "]"));
		foreach (KeyValuePair<Vector2, string> i in lItems.OrderByDescending(i => Math.Round(i.Key.y)).ThenBy(i => i.Key.x))
			s.AppendFormat("  {0,-40} at ({1:F0}, {2:F0})\n", i.Value, i.Key.x, i.Key.y);

		if (clGameRefs.pEngine != null && clGameRefs.pEngine.pScript.jumper != null)
		{
			clJumper j = clGameRefs.pEngine.pScript.jumper;
			s.AppendFormat("runner: x {0:F1}, {1}; score {2}, tokens {3}\n", j.transform.localPosition.x, j.currentState, clGameData.pProperties.pScore, clGameData.pProperties.pTokens);
			List<string> lAhead = new List<string>();
			foreach (clEnemyBase e in clGameRefs.pEngine.pScript.enemyFactory.enemyArray.Where(e => e.isPlaced && !e.willDie).OrderBy(e => e.transform.position.z))
			{
				float lDistance = e.transform.position.z - j.transform.position.z;
				if (lDistance < -2) continue;
				string lKind = e is clCoin ? "coin" : e is clPowerUp ? "power-up" : "obstacle";
				lAhead.Add(string.Format("{0} x {1:F1} at {2:F0}", lKind, e.transform.position.x, lDistance));
			}
			s.Append("road ahead: " + (lAhead.Count == 0 ? "clear" : string.Join("; ", lAhead)) + "\n");
		}
		List<string> lSounds = EngineHost.FindAll<AudioSource>().Where(a => a.isPlaying).Select(a => a.clip.name + (a.loop ? " (loop)" : "")).ToList();
		if (lSounds.Count > 0) s.Append("sound: " + string.Join(", ", lSounds) + "\n");
		return s.ToString().TrimEnd('\n');
	}
}
