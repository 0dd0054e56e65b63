// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public static class Input {

		// True while the host holds the key down through EngineLoop.HoldKey.
		public static bool GetKey (string name) {
			return EngineLoop.s_heldKeys.Contains(name);
		}
	}
}
