// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// The engine's own part, which Unity gives no call for: the scene's objects and its frames.
	/// Each frame is one fixed step of FrameSeconds: pending Start calls, FixedUpdate, Update,
	/// then due Invokes and delayed Destroys, then the time moves on.
	/// </summary>
	public static class EngineLoop {
		public const float FrameSeconds = 0.02f;

		internal static int frame;
		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_pendingStart = new List<MonoBehaviour>();
		internal static readonly HashSet<string> s_heldKeys = new HashSet<string>();
		private static readonly List<(float at, Action action)> s_scheduled = new List<(float, Action)>();

		/// <summary>Empties the scene and sets the time back to 0.</summary>
		public static void Reset () {
			frame = 0;
			s_objects.Clear();
			s_pendingStart.Clear();
			s_heldKeys.Clear();
			s_scheduled.Clear();
		}

		public static void HoldKey (string name, bool down) {
			if (down) s_heldKeys.Add(name);
			else s_heldKeys.Remove(name);
		}

		public static void Step () {
			while (s_pendingStart.Count > 0) {
				MonoBehaviour behaviour = s_pendingStart[0];
				s_pendingStart.RemoveAt(0);
				if (behaviour) behaviour.Call("Start");
			}
			CallAll("FixedUpdate");
			CallAll("Update");
			foreach (var due in s_scheduled.FindAll(s => s.at <= Time.time)) {
				s_scheduled.Remove(due);
				due.action();
			}
			frame++;
		}

		/// <summary>Runs frames until the given seconds have passed.</summary>
		public static void Run (float seconds) {
			for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--) Step();
		}

		internal static void Schedule (float delay, Action action) {
			s_scheduled.Add((Time.time + delay, action));
		}

		private static void CallAll (string methodName) {
			foreach (var go in s_objects.ToArray()) {
				foreach (var behaviour in go.Behaviours()) {
					if (behaviour) behaviour.Call(methodName);
				}
			}
		}
	}
}
