// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine.Events {

	public delegate void UnityAction<T0> (T0 arg0);
}
