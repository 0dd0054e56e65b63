// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	// Holds what the example says of the body's motion; it runs no physics.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float maxAngularVelocity;
		public float maxDepenetrationVelocity;
		public Vector3 centerOfMass;

		// The body does not turn here, so every point moves with its velocity.
		public Vector3 GetPointVelocity (Vector3 worldPoint) {
			return velocity;
		}
	}
}
