/*
 * Sets an object up for material-based collision audio when the scene starts. It makes sure a
 * Rigidbody exists, adds the controller and then DynamicAudio3D, clones three AudioSource prefabs
 * from the scene holder, and picks clips by SoundMode. The order matters: each added component's
 * OnEnable runs at once and reads what the previous step created. It needs a scene object named
 * "DynamicAudioHolder3D" carrying a DynamicAudioHolder3D.
 */
using UnityEngine;

public class DynamicAudio3DStart : MonoBehaviour {
	public enum SndMode{
    Metal,
    Wood,
    Plastic,
		Glass,
		Stone
  	}

	/// <summary>
	/// Read only once, in Start; later changes take effect only through DropdownController, which
	/// also swaps the clips.
	/// </summary>
	public SndMode SoundMode;
	  
	void Start () {
		 
	 // Must come before the controller is added, because the controller's OnEnable reads the
	 // Rigidbody and sets its limits.
	 if(!gameObject.GetComponent<Rigidbody>()){
			gameObject.AddComponent<Rigidbody>();
	 }
	
	  GameObject holder = GameObject.Find("DynamicAudioHolder3D");
		gameObject.AddComponent<DynamicAudioController3D>();
		gameObject.GetComponent<DynamicAudioController3D>().centerOfMass	= this.transform;
		gameObject.AddComponent<DynamicAudio3D>();
		// The clones are children, so the sources follow this object; act becomes the one-shot
		// template, and hbd and sbd become the looping hard and soft slide sources.
		var act=  Instantiate(holder.GetComponent<DynamicAudioHolder3D>().act, gameObject.transform);
		this.GetComponent<DynamicAudio3D>().audioClipTemplate = act.GetComponent<AudioSource>();
		var hbd=  Instantiate(holder.GetComponent<DynamicAudioHolder3D>().hbd, gameObject.transform);
		this.GetComponent<DynamicAudio3D>().slides.hardSlideAudioSource = hbd.GetComponent<AudioSource>();
		var sbd=  Instantiate(holder.GetComponent<DynamicAudioHolder3D>().sbd, gameObject.transform);
		this.GetComponent<DynamicAudio3D>().slides.softSlideAudioSource = sbd.GetComponent<AudioSource>();
	
		// These overwrite values that DynamicAudio3D's OnEnable already set during AddComponent.
		this.GetComponent<DynamicAudio3D>().slides.Speed.Min = 0.1f;
		this.GetComponent<DynamicAudio3D>().slides.slideRandomThreshold = 0.2f;
		
	  // Uses the same material-to-clip mapping as DropdownController.DoChange.
	  switch(SoundMode) {
      case SndMode.Metal:
    this.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Metal;
    this.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Metal;
    this.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Metal;
        break;
      case SndMode.Wood:
    this.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Wood;
    this.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Wood;
    this.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Wood;
        break;
      case SndMode.Plastic:
    this.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Plastic;
    this.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Plastic;
    this.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Plastic;
        break;
      case SndMode.Glass:
    this.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Glass;
    this.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Glass;
    this.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Glass;
        break;
			case SndMode.Stone:
    this.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Stone;
    this.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip =  holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Stone;
    this.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Stone;
        break;
    }
		
		// Sets the hearing range of all three sources; one-shot clones made from the template
		// inherit this maxDistance.
		this.GetComponent<DynamicAudio3D>().audioClipTemplate.maxDistance = VolumeDistance;
		this.GetComponent<DynamicAudio3D>().slides.hardSlideAudioSource.maxDistance = VolumeDistance;
		this.GetComponent<DynamicAudio3D>().slides.softSlideAudioSource.maxDistance = VolumeDistance;
	}
	
	
	/// <summary>
	/// Declared after Start but only read there, so an Inspector value applies.
	/// </summary>
	public float VolumeDistance = 150.0f;
	
}
