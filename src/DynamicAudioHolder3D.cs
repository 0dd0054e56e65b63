/*
 * Stores the shared AudioSource prefabs and, for each of five materials, a hard-contact, a
 * soft-contact and a slide clip. DynamicAudio3DStart and DropdownController find it by the object
 * name "DynamicAudioHolder3D" and copy from it.
 */
using UnityEngine;

public class DynamicAudioHolder3D : MonoBehaviour {
	[Header("AudioSources")]
       public GameObject act;
       public GameObject hbd;
       public GameObject sbd;
	[Header("Metal Clips")]
	public AudioClip hardContactAudioClip_Metal;
	public AudioClip softContactAudioClip_Metal;
 	public AudioClip slideAudioClip_Metal;
	[Header("Wood Clips")]
	public AudioClip hardContactAudioClip_Wood;
	public AudioClip softContactAudioClip_Wood;
 	public AudioClip slideAudioClip_Wood;
	[Header("Plastic Clips")]
	public AudioClip hardContactAudioClip_Plastic;
	public AudioClip softContactAudioClip_Plastic;
 	public AudioClip slideAudioClip_Plastic;
	[Header("Glass Clips")]
	public AudioClip hardContactAudioClip_Glass;
	public AudioClip softContactAudioClip_Glass;
 	public AudioClip slideAudioClip_Glass;
	[Header("Stone Clips")]
	public AudioClip hardContactAudioClip_Stone;
	public AudioClip softContactAudioClip_Stone;
 	public AudioClip slideAudioClip_Stone;
}
