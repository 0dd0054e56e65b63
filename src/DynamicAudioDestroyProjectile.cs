using UnityEngine;

public class DynamicAudioDestroyProjectile : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the object 10 s after Start. The call is by name, so renaming Kill breaks it
		// without error.
		Invoke("Kill",10);
	}
	
	void Kill () {
		Destroy(this.gameObject);
	}
}
