// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	// Keeps its settings and whether it plays; no sound is made.
	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public float spatialBlend;
		public float dopplerLevel = 1f;
		public float maxDistance = 500f;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}
}
