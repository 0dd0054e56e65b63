// A plain stand-in for the Unity engine, so that the scripts in src/ build and run here.
namespace UnityEngine {

	// Holds no samples: a clip is its name and length.
	public class AudioClip : Object {
		public float length { get; private set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}
}
