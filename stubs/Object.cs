// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public class Object {
		public string name;
		private bool m_destroyed;

		public static implicit operator bool (Object obj) {
			return !ReferenceEquals(obj, null) && !obj.m_destroyed;
		}

		public static GameObject Instantiate (GameObject original, Transform parent) {
			GameObject clone = original.Clone();
			clone.transform.parent = parent;
			return clone;
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = original.Clone();
			clone.transform.position = position;
			return clone;
		}

		public static void Destroy (Object obj, float t = 0f) {
			EngineLoop.Schedule(t, () => obj.DestroyNow());
		}

		internal virtual void DestroyNow () {
			m_destroyed = true;
		}
	}
}
