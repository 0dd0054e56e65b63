// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	// Every frame of EngineLoop is one fixed step, so all three clocks move together.
	public static class Time {
		public static float time { get { return EngineLoop.frame * EngineLoop.FrameSeconds; } }
		public static float fixedTime { get { return time; } }
		public static float deltaTime { get { return EngineLoop.FrameSeconds; } }
	}
}
