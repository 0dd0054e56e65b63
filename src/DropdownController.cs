/*
 * Switches the collision sounds of many objects between five materials from a UI Dropdown, and
 * resets three physics objects to their start pose while R is held. On each dropdown change it
 * finds every DynamicAudio3DStart under interactiveobjects. It then copies that material's
 * hard-contact, soft-contact and slide clips from the scene object named "DynamicAudioHolder3D"
 * into the object's DynamicAudio3D. Start stores the three objects' poses, and Update puts them
 * back and clears their rigidbody motion.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropdownController : MonoBehaviour
{

    /// <summary>
    /// Its onValueChanged drives DoChange, and the option index picks the material: 0 Metal, 1
    /// Wood, 2 Plastic, 3 Glass, 4 Stone.
    /// </summary>
    public Dropdown d;

    /// <summary>
    /// Searched again, together with its descendants, on every dropdown change, so objects added
    /// under it later are also switched.
    /// </summary>
    public GameObject interactiveobjects;
    public GameObject slidingobj1, slidingobj2, slidingobj3;

    /// <summary>
    /// Snapshots taken once in Start: positions are world space and rotations are local Euler
    /// angles, matching how Update writes them back.
    /// </summary>
    private Vector3 slidingobj1_pos;
    private Vector3 slidingobj1_rot;
    private Vector3 slidingobj2_pos;
    private Vector3 slidingobj2_rot;
    private Vector3 slidingobj3_pos;
    private Vector3 slidingobj3_rot;

    // Use this for initialization
    void Start()
    {

        // The handler is registered in Start rather than in the Inspector, so DoChange only
        // receives changes made after this runs.
        d.onValueChanged.AddListener(DoChange);
        slidingobj1_pos = slidingobj1.transform.position;
        slidingobj1_rot = slidingobj1.transform.localEulerAngles;

        slidingobj2_pos = slidingobj2.transform.position;
        slidingobj2_rot = slidingobj2.transform.localEulerAngles;

        slidingobj3_pos = slidingobj3.transform.position;
        slidingobj3_rot = slidingobj3.transform.localEulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey stays true on every frame the key is held, so the reset repeats each frame and
        // pins the objects at their start pose until R is released.
        if (Input.GetKey("r"))
        {
            slidingobj1.transform.position = slidingobj1_pos;
            slidingobj1.transform.localEulerAngles = slidingobj1_rot;
            // Clearing linear and angular velocity after the teleport stops the body from carrying
            // its previous motion out of the reset. Each sliding object needs a Rigidbody for
            // these calls.
            slidingobj1.GetComponent<Rigidbody>().velocity = Vector3.zero;
            slidingobj1.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

            slidingobj2.transform.position = slidingobj2_pos;
            slidingobj2.transform.localEulerAngles = slidingobj2_rot;
            slidingobj2.GetComponent<Rigidbody>().velocity = Vector3.zero;
            slidingobj2.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

            slidingobj3.transform.position = slidingobj3_pos;
            slidingobj3.transform.localEulerAngles = slidingobj3_rot;
            slidingobj3.GetComponent<Rigidbody>().velocity = Vector3.zero;
            slidingobj3.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }
    }

    /// <summary>
    /// Receives the new option index. An index outside 0 to 4 matches no branch and leaves every
    /// object unchanged.
    /// </summary>
    void DoChange(int index)
    {

        // Looked up by name on each change, so the scene must contain an object with exactly this
        // name carrying a DynamicAudioHolder3D.
        var holder = GameObject.Find("DynamicAudioHolder3D");

        // By Unity's default this includes interactiveobjects itself and skips inactive children.
        var objects = interactiveobjects.GetComponentsInChildren<DynamicAudio3DStart>();
        foreach (var instance in objects)
        {
            // SoundMode is kept in step with the clips, but only the clip assignments change the
            // sound, since DynamicAudio3DStart reads SoundMode just once in its Start.
            if (index == 0)
            {
                instance.SoundMode = DynamicAudio3DStart.SndMode.Metal;
                // The DynamicAudio3D read here is the one DynamicAudio3DStart adds in its Start,
                // so this needs that Start to have run first.
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Metal;
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Metal;
                instance.gameObject.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Metal;
            }
            if (index == 1)
            {
                instance.SoundMode = DynamicAudio3DStart.SndMode.Wood;
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Wood;
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Wood;
                instance.gameObject.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Wood;
            }
            if (index == 2)
            {
                instance.SoundMode = DynamicAudio3DStart.SndMode.Plastic;
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Plastic;
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Plastic;
                instance.gameObject.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Plastic;
            }
            if (index == 3)
            {
                instance.SoundMode = DynamicAudio3DStart.SndMode.Glass;
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Glass;
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Glass;
                instance.gameObject.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Glass;
            }
            if (index == 4)
            {
                instance.SoundMode = DynamicAudio3DStart.SndMode.Stone;
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.hardContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().hardContactAudioClip_Stone;
                instance.gameObject.GetComponent<DynamicAudio3D>().contacts.softContactAudioClip = holder.GetComponent<DynamicAudioHolder3D>().softContactAudioClip_Stone;
                instance.gameObject.GetComponent<DynamicAudio3D>().slides.slideAudioClip = holder.GetComponent<DynamicAudioHolder3D>().slideAudioClip_Stone;
            }


        }
    }
}
