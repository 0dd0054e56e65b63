// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public class SpaceAttribute : PropertyAttribute {
		public readonly float height;

		public SpaceAttribute (float height) {
			this.height = height;
		}
	}
}
