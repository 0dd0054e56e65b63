// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public static class Random {
		private static readonly System.Random s_random = new System.Random();

		public static float value { get { return (float)s_random.NextDouble(); } }

		public static float Range (float minInclusive, float maxInclusive) {
			return minInclusive + (maxInclusive - minInclusive) * value;
		}
	}
}
