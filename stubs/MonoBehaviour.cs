// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour : Component {

		public void Invoke (string methodName, float time) {
			EngineLoop.Schedule(time, () => { if (this) Call(methodName); });
		}

		// Calls the script's own method by name, as the engine calls Start, Update and messages.
		internal void Call (string methodName, params object[] args) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}
	}
}
