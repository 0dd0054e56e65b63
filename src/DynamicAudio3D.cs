/*
 * Turns the contact and slide events of a DynamicAudioController3D on the same object into sound.
 * When the controller raises onContact, this plays a one-shot clip whose volume and pitch grow
 * with impact speed. Every physics step it also drives two looping slide sources, one for hard and
 * one for soft slides, from the controller's smoothed slide velocity. Now and then it adds a
 * one-shot slide clip on top. One-shot clips play on temporary GameObjects destroyed when the clip
 * ends.
 */
using UnityEngine;

public class DynamicAudio3D : MonoBehaviour {

	/// <summary>
	/// Impact settings: Speed maps impact speed to a 0 to 1 fraction that interpolates Pitch and
	/// Volume, and randomPitch and randomVolume add a uniform plus-or-minus jitter on top.
	/// </summary>
	[System.Serializable]
	public class Contacts {
		public AudioClip hardContactAudioClip;
		public AudioClip softContactAudioClip;
   	[MinMax(0, 10)]
		public MinMaxPair Speed;
    [MinMax(0, 3)]
		public MinMaxPair Pitch;
    [MinMax(0, 1)]
		public MinMaxPair Volume;
        [Range(0f, 3f)]
	  public float randomPitch = 0.2f;
	  [Range(0f, 1f)]
    public float randomVolume = 0.2f;
		
	}

	
	/// <summary>
	/// Slide settings: the two looping sources are chosen by slide hardness, and the optional
	/// slideAudioClip is limited by slideMinSpeed, slideMinInterval and a random gate.
	/// </summary>
	[System.Serializable]
	public class Slides {
		public AudioSource hardSlideAudioSource;
		public AudioSource softSlideAudioSource;
		
	 [MinMax(2, 20)]
		public MinMaxPair Speed;
    [MinMax(0, 3)]
		public MinMaxPair Pitch;
    [MinMax(0, 1)]
		public MinMaxPair Volume;
	
		[MinMax(0, 3)]
		public MinMaxPair slidePitch;
        [MinMax(0, 1)]
		public MinMaxPair slideVolume;
		[Space(5)]
		public AudioClip slideAudioClip;
		/// <summary>
		/// Compared with Random.value, which lies in 0 to 1, so a value above 1 always passes.
		/// DynamicAudio3DStart sets it to 0.2, which passes on about one physics step in five.
		/// </summary>
		public float slideRandomThreshold = 10.02f;
   		public float slideMinSpeed = 2f;
		public float slideMinInterval = 0.2f;
		
	}

    [Space(2)]
	public Contacts contacts = new Contacts();

    [Space(2)]
    public Slides slides = new Slides();



	[Tooltip("AudioSource to be used with in contacts, slides, etc.")]
	public AudioSource audioClipTemplate;
	
	public DynamicAudioController3D m_object;



	public float LastSlideTime { get {return m_lastSlideTime; } set {m_lastSlideTime = value; }}
	private float m_lastSlideTime;

	/// <summary>
	/// Below this slide speed, DoAudioInSpeed stops the looping slide sources.
	/// </summary>
	public float slideCutoutSpeed = 0.01f;

	

	// Use this for initialization
	void OnEnable () {
		// The controller must already be on the object, because AddComponent runs OnEnable
		// immediately; DynamicAudio3DStart adds the controller before this component.
		m_object = GetComponent<DynamicAudioController3D>();
		m_object.doContact = true;
		m_object.onContact += this.DoContactAudio;
		m_object.onSlide += this.DoSlideAudio;

		// These fixed ranges overwrite Inspector values every time the component is enabled;
		// DynamicAudio3DStart then changes slides.Speed.Min again after this has run.
		contacts.Speed.Min = 0.1f;
		contacts.Speed.Max = 10f;
		
		contacts.Pitch.Min = 0.3f;
		contacts.Pitch.Max = 0.6f;
		
		contacts.Volume.Min = 0.7f;
		contacts.Volume.Max = 1f;
		
		slides.Speed.Min = 2f;
		slides.Speed.Max = 20f;
		
		slides.Pitch.Min = 0.6f;
		slides.Pitch.Max = 0.8f;
		
		slides.Volume.Min = 0.8f;
		slides.Volume.Max = 1f;
		
		slides.slidePitch.Min = 0.7f;
		slides.slidePitch.Max = 1.1f;
		
		slides.slideVolume.Min = 0.9f;
		slides.slideVolume.Max = 1f;
	}
	
	// Removes what OnEnable added, so that enabling again doesn't subscribe the handlers twice.
	void OnDisable () {
		m_object.onContact -= this.DoContactAudio;
		m_object.onSlide -= this.DoSlideAudio;
	}
	
	/// <summary>
	/// Slide audio is refreshed on every physics step from the controller's current smoothed slide
	/// state.
	/// </summary>
	void FixedUpdate () {

		DoSlideAudio();
	
	}
	
	void DoContactAudio () {
		// Nothing plays unless at least one contact clip is set, and contacts no faster than
		// Speed.Min are ignored.
		if (contacts.hardContactAudioClip != null || contacts.softContactAudioClip != null) {
			float speed = m_object.localContactVelocity.magnitude;
			if (speed > contacts.Speed.Min) {
				// Example with Speed 0.1 to 10: a speed of 5.05 gives 0.5, so volume is 0.85 plus
				// or minus 0.2 and pitch is 0.45 plus or minus 0.2.
				float speedPerc = Mathf.InverseLerp(contacts.Speed.Min, contacts.Speed.Max, speed);
				
				AudioClip usedClip = null;
				// Without a soft clip every impact uses the hard clip whatever its hardness; if
				// that clip is null, the check below plays nothing.
				if (!contacts.softContactAudioClip) {
					usedClip = contacts.hardContactAudioClip;
				} else {
					usedClip = m_object.isHardContact ? contacts.hardContactAudioClip : contacts.softContactAudioClip;
				}
				
				if (usedClip) PlayOneTime(
					usedClip, 
					m_object.cachedTransform.TransformPoint(m_object.localContactPosition), 
					Mathf.Lerp(contacts.Volume.Min, contacts.Volume.Max, speedPerc) + Random.Range(-contacts.randomVolume, contacts.randomVolume), 
					Mathf.Lerp(contacts.Pitch.Min, contacts.Pitch.Max, speedPerc) + Random.Range(-contacts.randomPitch, contacts.randomPitch));
			}
		}
	}
	
	void DoSlideAudio () {
		var vel = m_object.localSlideVelocity;
		float slideSpeed = vel.magnitude;
		
		
		// Hardness sends the full speed to one source and zero to the other, so the unused source
		// falls below slideCutoutSpeed and is stopped.
		float speedHard = m_object.isHardSlide ? slideSpeed : 0f;
		float speedSoft = (!m_object.isHardSlide) ? slideSpeed : 0f;
		
		DoAudioInSpeed(
			slides.hardSlideAudioSource, 
			speedHard, 
			slideCutoutSpeed,
			slides.Speed.Min, 
			slides.Speed.Max,
			0, 
			slides.Pitch.Min, 
			slides.Pitch.Max, 
			slides.Volume.Min, 
			slides.Volume.Max);
			
		DoAudioInSpeed(
			slides.softSlideAudioSource, 
			speedSoft, 
			slideCutoutSpeed,
			slides.Speed.Min, 
			slides.Speed.Max,
			0, 
			slides.Pitch.Min, 
			slides.Pitch.Max, 
			slides.Volume.Min, 
			slides.Volume.Max);
		
		// The one-shot slide clip needs a hard slide above slideMinSpeed, a pass of the random
		// gate, and at least slideMinInterval seconds of fixed time since the last one.
		if (slides.slideAudioClip != null && slideSpeed > slides.slideMinSpeed && m_object.isHardSlide && Random.value < slides.slideRandomThreshold && (Time.fixedTime - LastSlideTime) > slides.slideMinInterval) {
			PlayOneTime(slides.slideAudioClip, m_object.cachedTransform.TransformPoint(m_object.localSlidePosition), Random.Range(slides.slideVolume.Min, slides.slideVolume.Max), Random.Range(slides.slidePitch.Min, slides.slidePitch.Max));
			LastSlideTime = Time.fixedTime;
		}
		
	}
	
	void PlayOneTime (AudioClip clip, Vector3 position, float volume, float pitch) {
		// Near-zero or negative pitch or volume, which the random jitter can produce, plays
		// nothing; this also keeps the lifetime division below finite.
		if (clip == null || pitch < 0.01f || volume < 0.01f) return;
			
		GameObject go;
		AudioSource source;
		
		// A clone of the template keeps its AudioSource settings and sits beside the template;
		// without a template, a bare object is created under the controller's transform.
		if (audioClipTemplate != null) {
			go = Instantiate(audioClipTemplate.gameObject, position, Quaternion.identity);
			source = go.GetComponent<AudioSource>();
			
			go.transform.parent = audioClipTemplate.transform.parent;
		} else {
			go = new GameObject("dynamic audio");
			go.transform.parent = m_object.cachedTransform;
			go.transform.position = position;
			source = null;
		}
		
		// This covers both a missing template and a template that has no AudioSource; the new
		// source is made fully 3D.
		if (source == null) {
			source = go.AddComponent<AudioSource>();
			source.spatialBlend = 1.0f;
		}
		
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;
		source.dopplerLevel = 0;
		
		source.Play();
		
		// Pitch scales playback speed, so the lifetime is length over pitch: a 2 s clip at pitch
		// 0.5 lives 4 s.
		Destroy(go, clip.length / pitch);
	}
	
	/// <summary>
	/// Works in three speed bands. Below cutoutSpeed the source stops. Between cutoutSpeed and
	/// minSpeed it fades from cutoutPitch at zero volume up to minPitch at minVolume. Above that it
	/// interpolates to the maxima, clamped at maxSpeed. Example with Speed 0.1 to 20: speed 10.05
	/// gives 0.5, so pitch is 0.7 and volume 0.9.
	/// </summary>
	void DoAudioInSpeed (AudioSource audio, float speed, float cutoutSpeed, float minSpeed, float maxSpeed, float cutoutPitch, float minPitch, float maxPitch, float minVolume, float maxVolume) {
		if (audio == null)
			return;
			
		if (speed < cutoutSpeed) {
			if (audio.isPlaying) {
				audio.Stop();
			}
		} else {
			if (speed < minSpeed) {
				float speedPerc = Mathf.InverseLerp(cutoutSpeed, minSpeed, speed);
				audio.pitch = Mathf.Lerp(cutoutPitch, minPitch, speedPerc);
				audio.volume = Mathf.Lerp(0, minVolume, speedPerc);
			} else {
				float speedPerc = Mathf.InverseLerp(minSpeed, maxSpeed, speed);
				audio.pitch = Mathf.Lerp(minPitch, maxPitch, speedPerc);
				audio.volume = Mathf.Lerp(minVolume, maxVolume, speedPerc);
			}
			if (!audio.isPlaying) audio.Play();
			audio.loop=true;
		}
	}
	
}
