// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	// Rotations are kept as Euler angles on the Transform; this holds only the identity.
	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}
}
