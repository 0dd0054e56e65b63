// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	public class Collider : Component {
	}
}
