// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
using System.Collections.Generic;

namespace UnityEngine {

	public class GameObject : Object {
		private readonly List<Component> m_components = new List<Component>();

		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			EngineLoop.s_objects.Add(this);
		}

		public static GameObject Find (string name) {
			return EngineLoop.s_objects.Find(go => go.name == name);
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Attach(new T());
		}

		public T GetComponent<T> () where T : Component {
			return (T)m_components.Find(c => c is T);
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			var found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		public void SendMessage (string methodName, object value) {
			// No error comes here when no script has the method, unlike Unity, whose SendMessage
			// by default logs one when it finds no receiver.
			foreach (var behaviour in Behaviours()) behaviour.Call(methodName, value);
		}

		internal List<MonoBehaviour> Behaviours () {
			return m_components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c);
		}

		internal GameObject Clone () {
			// The clone keeps the original's name and gets none of its children, unlike Unity,
			// which adds "(Clone)" to the name and copies the hierarchy.
			var clone = new GameObject(name);
			clone.transform.localEulerAngles = transform.localEulerAngles;
			foreach (var component in m_components) {
				if (!(component is Transform)) clone.Attach(component.Copy());
			}
			return clone;
		}

		internal override void DestroyNow () {
			base.DestroyNow();
			transform.parent = null;
			foreach (var component in m_components) component.DestroyNow();
			foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
			EngineLoop.s_objects.Remove(this);
		}

		private Component Attach (Component component) {
			component.gameObject = this;
			m_components.Add(component);
			// Only OnEnable runs on adding here, unlike Unity, which calls Awake first.
			if (component is MonoBehaviour behaviour) {
				behaviour.Call("OnEnable");
				EngineLoop.s_pendingStart.Add(behaviour);
			}
			return component;
		}

		private void Collect<T> (List<T> found) where T : Component {
			foreach (var component in m_components) {
				if (component is T match) found.Add(match);
			}
			foreach (var child in transform.children) child.gameObject.Collect(found);
		}
	}
}
