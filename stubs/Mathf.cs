// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public static class Mathf {
		public const float Deg2Rad = (float)(System.Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / System.Math.PI);

		public static float Clamp01 (float value) {
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp01(t);
		}

		public static float InverseLerp (float a, float b, float value) {
			return a == b ? 0f : Clamp01((value - a) / (b - a));
		}

		public static float Sign (float f) {
			return f >= 0f ? 1f : -1f;
		}
	}
}
