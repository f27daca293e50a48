// Stand-in for the Unity engine (no engine is to be had here): the engine's random number source.
namespace UnityEngine
{
	public static class Random
	{
		static global::System.Random sGen = new global::System.Random();

		public static void InitState(int seed) { sGen = new global::System.Random(seed); }

		// The host's reset puts back an unseeded generator.
		internal static void Reset() { sGen = new global::System.Random(); }

		// 0..1, both ends included.
		static float value => sGen.Next(0, 16777217) / 16777216f;

		// max excluded; min when max <= min.
		public static int Range(int min, int max) => max <= min ? min : sGen.Next(min, max);

		// Both ends included.
		public static float Range(float min, float max) => min + (max - min) * value;
	}
}
