// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine.Events {

	public class UnityEvent<T0> {
		private UnityAction<T0> m_listeners;

		public void AddListener (UnityAction<T0> call) {
			m_listeners += call;
		}

		public void Invoke (T0 arg0) {
			if (m_listeners != null) m_listeners(arg0);
		}
	}
}
