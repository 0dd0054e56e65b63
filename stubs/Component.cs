// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		// A copy of this component's settings, for a clone of its object to take.
		internal Component Copy () {
			return (Component)MemberwiseClone();
		}
	}
}
