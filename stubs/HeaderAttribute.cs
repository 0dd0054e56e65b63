// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public class HeaderAttribute : PropertyAttribute {
		public readonly string header;

		public HeaderAttribute (string header) {
			this.header = header;
		}
	}
}
