// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
using System.Collections.Generic;

namespace UnityEngine {

	// Keeps rotations as stored angles: points move into local space and back by position alone.
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		private Transform m_parent;
		private Vector3 m_localPosition;

		public Vector3 localEulerAngles { get; set; }

		public Vector3 position {
			get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Transform parent {
			get { return m_parent; }
			set {
				Vector3 world = position;
				if (m_parent != null) m_parent.children.Remove(this);
				m_parent = value;
				if (m_parent != null) m_parent.children.Add(this);
				position = world;
			}
		}

		public Vector3 forward {
			get {
				float pitch = localEulerAngles.x * Mathf.Deg2Rad, yaw = localEulerAngles.y * Mathf.Deg2Rad;
				return new Vector3((float)System.Math.Sin(yaw) * (float)System.Math.Cos(pitch), -(float)System.Math.Sin(pitch), (float)System.Math.Cos(yaw) * (float)System.Math.Cos(pitch));
			}
		}

		public Vector3 TransformPoint (Vector3 position) {
			return this.position + position;
		}

		public Vector3 InverseTransformPoint (Vector3 position) {
			return position - this.position;
		}

		public Vector3 InverseTransformDirection (Vector3 direction) {
			return direction;
		}
	}
}
