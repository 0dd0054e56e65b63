// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public struct ContactPoint {
		public Vector3 point { get; }
		public Vector3 normal { get; }

		public ContactPoint (Vector3 point, Vector3 normal) {
			this.point = point;
			this.normal = normal;
		}
	}
}
