// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public class TooltipAttribute : PropertyAttribute {
		public readonly string tooltip;

		public TooltipAttribute (string tooltip) {
			this.tooltip = tooltip;
		}
	}
}
