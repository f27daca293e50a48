// Stand-in for the Unity engine (no engine is to be had here): time, input, screen, platform,
// logging, editor gizmos, 2D point queries, layers and resources. The host sets what a device would.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public const float cFRAME = 1f / 60f;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		internal static float unscaledTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }

		internal static void BeginFrame()
		{
			frameCount++;
			deltaTime = cFRAME * timeScale;
			unscaledDeltaTime = cFRAME;
			time += deltaTime;
			unscaledTime += cFRAME;
		}

		internal static void Reset()
		{
			deltaTime = unscaledDeltaTime = time = unscaledTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	/// <summary>Input of the current frame, set by the host before it runs the frame.</summary>
	public static class Input
	{
		static Touch[] pTouches = new Touch[0];
		static readonly HashSet<KeyCode> pKeysDown = new HashSet<KeyCode>();

		public static int touchCount { get { return pTouches.Length; } }
		public static Touch[] touches { get { return (Touch[])pTouches.Clone(); } }
		/// <summary>A touch device: no mouse, so Fire1 is never held.</summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static Touch GetTouch(int index) { return pTouches[index]; }

		public static bool GetButton(string buttonName) { return false; }

		public static bool GetKeyDown(KeyCode key) { return pKeysDown.Contains(key); }

		/// <summary>Host: the touches held in the frames to come (none to release them all).</summary>
		public static void SetTouches(params Touch[] aTouches) { pTouches = aTouches; }

		/// <summary>Host: a key that goes down in the next frame only.</summary>
		public static void PressKey(KeyCode aKey) { pKeysDown.Add(aKey); }

		internal static void EndFrame() { pKeysDown.Clear(); }

		internal static void Reset()
		{
			pTouches = new Touch[0];
			pKeysDown.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get { return 768; } }
		public static int height { get { return 1024; } }
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		public static DeviceType deviceType { get; set; } = DeviceType.Handheld;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static readonly string cDEFAULT_DATA = Path.Combine(Path.GetTempPath(), "unity-standin-data");

		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		/// <summary>Reachable unless the host or a test says otherwise.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>The folder of saved data, set by the host.</summary>
		public static string persistentDataPath { get; set; } = cDEFAULT_DATA;

		internal static void Reset()
		{
			targetFrameRate = -1;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			persistentDataPath = cDEFAULT_DATA;
		}
	}

	public static class Debug
	{
		/// <summary>Where log lines go; the console unless the host says otherwise.</summary>
		public static Action<string> logHandler = Console.WriteLine;

		public static void Log(object message) { logHandler(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>Editor drawing: does nothing here.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class Physics2D
	{
		/// <summary>
		/// The enabled BoxCollider2D on an active object whose world box holds the point, the one
		/// nearest the camera (smallest world z) when several do; rotation is not taken into account.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = ~0)
		{
			BoxCollider2D lBest = null;
			float lBestZ = float.MaxValue;
			foreach (Component c in EngineHost.SceneComponents())
			{
				BoxCollider2D b = c as BoxCollider2D;
				if (b == null || !b.enabled || !b.gameObject.activeInHierarchy) continue;
				if (((1 << b.gameObject.layer) & layerMask) == 0) continue;
				Vector3 lScale = b.transform.lossyScale;
				Vector3 lPos = b.transform.position;
				float cx = lPos.x + b.offset.x * lScale.x, cy = lPos.y + b.offset.y * lScale.y;
				float hx = Math.Abs(b.size.x * lScale.x) / 2f, hy = Math.Abs(b.size.y * lScale.y) / 2f;
				if (Math.Abs(point.x - cx) <= hx && Math.Abs(point.y - cy) <= hy && lPos.z < lBestZ)
				{
					lBest = b;
					lBestZ = lPos.z;
				}
			}
			return lBest;
		}
	}

	public static class LayerMask
	{
		/// <summary>The index of a layer the host declared, or -1.</summary>
		public static int NameToLayer(string layerName) { return EngineHost.LayerIndex(layerName); }
	}

	public static class Resources
	{
		/// <summary>The prefab the host registered under that path, or null.</summary>
		public static Object Load(string path) { return EngineHost.LoadPrefab(path); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
