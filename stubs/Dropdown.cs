// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
using UnityEngine.Events;

namespace UnityEngine.UI {

	public class Dropdown : MonoBehaviour {
		public UnityEvent<int> onValueChanged = new UnityEvent<int>();
		private int m_value;

		// Setting a new index fires onValueChanged, as picking an entry does.
		public int value {
			get { return m_value; }
			set {
				if (m_value == value) return;
				m_value = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
