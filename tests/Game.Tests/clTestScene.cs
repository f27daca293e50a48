// Test helpers: every test starts from a clean engine stand-in and clean game statics, one test at
// a time (the stand-in and the game keep static state).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class clTestScene : IDisposable
{
	protected readonly string pDataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
	protected readonly List<string> pLog = new List<string>();

	protected clTestScene()
	{
		mClear();
		Debug.logHandler = pLog.Add;
		Application.persistentDataPath = pDataFolder;
	}

	public void Dispose()
	{
		mClear();
		Debug.logHandler = Console.WriteLine;
		if (Directory.Exists(pDataFolder)) Directory.Delete(pDataFolder, true);
	}

	/// <summary>Clears the scene, the stand-in's state and the game's statics that point into a scene.</summary>
	static void mClear()
	{
		EngineHost.Reset();
		foreach (Type t in typeof(clGameRefs).Assembly.GetTypes())
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				bool lHolder = f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(clGenericHolder<>);
				if (!f.IsLiteral && !f.IsInitOnly && (lHolder || typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(clShop))) f.SetValue(null, null);
			}
		}
		typeof(clSwipeControl).GetField("swipeControlHasGrip", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
		clNotificationCenter.Clear();
		clEngine.tutorialModeActive = false;
		clGameData.mReset();
		clGameData.pLocalization = new clGameData.stLocalization();
		clGameCenterWrapper.pInstance = new clGameCenterWrapper();
	}

	/// <summary>The whole game as the player starts it, with this test's save folder.</summary>
	protected clPlayer mStartGame(int aFrames = 30)
	{
		clPlayer lPlayer = new clPlayer(pDataFolder);
		lPlayer.mWait(aFrames);
		return lPlayer;
	}

	/// <summary>Starts the game again on the same save folder, as a second launch would.</summary>
	protected clPlayer mRestartGame()
	{
		mClear();
		return mStartGame();
	}

	/// <summary>Builds objects as a scene does: their Awakes run once all are made.</summary>
	protected static void mBuild(Action aMake)
	{
		EngineHost.BeginBuild();
		aMake();
		EngineHost.EndBuild();
	}

	protected static void mFrames(int aCount)
	{
		for (int i = 0; i < aCount; i++) EngineHost.Step();
	}

	protected void mNoErrors()
	{
		Assert.Empty(EngineHost.Errors);
	}
}
