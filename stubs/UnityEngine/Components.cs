// Stand-in for the Unity engine (no engine is to be had here): cameras, renderers, text, animation,
// audio and colliders as plain holders (nothing is drawn or heard).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float aspect { get; set; } = (float)Screen.width / Screen.height;

		/// <summary>Orthographic mapping of a screen pixel to the world (the camera is not rotated).</summary>
		public Vector3 ScreenToWorldPoint(Vector3 aPosition)
		{
			Vector3 lCam = transform.position;
			return new Vector3(lCam.x + (aPosition.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
			                   lCam.y + (aPosition.y / Screen.height * 2f - 1f) * orthographicSize,
			                   lCam.z + aPosition.z);
		}

		/// <summary>The inverse of ScreenToWorldPoint (the host uses it to touch a button).</summary>
		public Vector3 WorldToScreenPoint(Vector3 aPosition)
		{
			Vector3 lCam = transform.position;
			return new Vector3(((aPosition.x - lCam.x) / (orthographicSize * aspect) + 1f) / 2f * Screen.width,
			                   ((aPosition.y - lCam.y) / orthographicSize + 1f) / 2f * Screen.height,
			                   aPosition.z - lCam.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, float> pFloats = new Dictionary<string, float>();
		readonly Dictionary<string, int> pInts = new Dictionary<string, int>();

		public float speed { get; set; } = 1f;

		public void SetFloat(string name, float value) { pFloats[name] = value; }

		public float GetFloat(string name) { return pFloats.TryGetValue(name, out float v) ? v : 0f; }

		public void SetInteger(string name, int value) { pInts[name] = value; }

		public int GetInteger(string name) { return pInts.TryGetValue(name, out int v) ? v : 0; }
	}

	public sealed class AudioClip : Object
	{
		/// <summary>Seconds a one-shot play lasts.</summary>
		public float length { get; }

		public AudioClip(string aName, float aLength = 0.5f) { name = aName; length = aLength; }
	}

	/// <summary>Stands in for the sound device: it keeps what plays, on unscaled time.</summary>
	public sealed class AudioSource : Behaviour
	{
		bool pPlaying, pPaused;
		float pStart, pPausedAt;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }

		public bool isPlaying
		{
			get { return pPlaying && !pPaused && clip != null && (loop || Time.unscaledTime - pStart < clip.length); }
		}

		public void Play() { pPlaying = true; pPaused = false; pStart = Time.unscaledTime; }

		public void Stop() { pPlaying = false; pPaused = false; }

		public void Pause()
		{
			if (!pPlaying || pPaused) return;
			pPaused = true;
			pPausedAt = Time.unscaledTime;
		}

		public void UnPause()
		{
			if (!pPaused) return;
			pPaused = false;
			pStart += Time.unscaledTime - pPausedAt;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class Collider2D : Behaviour { }

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);
		public Vector2 offset { get; set; }
	}
}
