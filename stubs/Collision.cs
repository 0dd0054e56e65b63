// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	// What the example's physics step hands to OnCollisionEnter and OnCollisionStay.
	public class Collision {
		public ContactPoint[] contacts { get; }
		public Vector3 relativeVelocity { get; }

		public Collision (Vector3 relativeVelocity, params ContactPoint[] contacts) {
			this.relativeVelocity = relativeVelocity;
			this.contacts = contacts;
		}
	}
}
