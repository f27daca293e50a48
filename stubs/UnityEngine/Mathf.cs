// Stand-in for the Unity engine (no engine is to be had here): the float math helpers.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

		// Degrees, the short way round.
		public static float LerpAngle(float a, float b, float t)
		{
			float d = (b - a) % 360f;
			if (d > 180f) d -= 360f; else if (d < -180f) d += 360f;
			return a + d * Clamp01(t);
		}

		public static float Abs(float f) => Math.Abs(f);

		public static float Clamp(float value, float min, float max) => value < min ? min : (value > max ? max : value);
		public static int Clamp(int value, int min, int max) => value < min ? min : (value > max ? max : value);
		internal static float Clamp01(float value) => value < 0f ? 0f : (value > 1f ? 1f : value);

		public static int Min(int a, int b) => a < b ? a : b;

		// Half to even, like Math.Round.
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}
}
