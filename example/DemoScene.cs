using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that the scripts expect, and plays the physics step's part in it:
/// which body touches the floor, where, and how fast.
/// </summary>
public class DemoScene {
	public DynamicAudioHolder3D holder;
	public GameObject interactiveobjects;
	public GameObject[] slidingObjects;
	public GameObject projectile;
	public Dropdown dropdown;

	/// <summary>
	/// A new scene, after its first frame, in which every Start has run.
	/// </summary>
	public static DemoScene Build () {
		EngineLoop.Reset();
		var scene = new DemoScene();

		scene.holder = new GameObject("DynamicAudioHolder3D").AddComponent<DynamicAudioHolder3D>();
		scene.holder.act = scene.TemplateSource("act", false);
		scene.holder.hbd = scene.TemplateSource("hbd", true);
		scene.holder.sbd = scene.TemplateSource("sbd", true);
		// Blank placeholder clips, named after the holder's fields they go in.
		foreach (var kind in new[] { "hardContactAudioClip", "softContactAudioClip", "slideAudioClip" }) {
			foreach (var mode in Enum.GetNames(typeof(DynamicAudio3DStart.SndMode))) {
				string clipName = kind + "_" + mode;
				typeof(DynamicAudioHolder3D).GetField(clipName).SetValue(scene.holder, AudioClip.Create(clipName, 44100, 1, 44100, false));
			}
		}

		scene.interactiveobjects = new GameObject("interactiveobjects");
		scene.slidingObjects = new[] {
			scene.Interactive("metal box", DynamicAudio3DStart.SndMode.Metal, new Vector3(-4f, 0.5f, 0f)),
			scene.Interactive("wood plank", DynamicAudio3DStart.SndMode.Wood, new Vector3(0f, 0.5f, 0f)),
			scene.Interactive("stone block", DynamicAudio3DStart.SndMode.Stone, new Vector3(4f, 0.5f, 0f)),
		};
		scene.Interactive("plastic ball", DynamicAudio3DStart.SndMode.Plastic, new Vector3(-2f, 3f, 5f));
		scene.Interactive("glass bottle", DynamicAudio3DStart.SndMode.Glass, new Vector3(2f, 0.5f, 5f));

		scene.projectile = new GameObject("projectile");
		scene.projectile.AddComponent<DynamicAudioDestroyProjectile>();

		scene.dropdown = new GameObject("material dropdown").AddComponent<Dropdown>();
		var controller = new GameObject("DropdownController").AddComponent<DropdownController>();
		controller.d = scene.dropdown;
		controller.interactiveobjects = scene.interactiveobjects;
		controller.slidingobj1 = scene.slidingObjects[0];
		controller.slidingobj2 = scene.slidingObjects[1];
		controller.slidingobj3 = scene.slidingObjects[2];

		EngineLoop.Step();
		return scene;
	}

	/// <summary>
	/// Sends obj one contact with the floor below it, with obj moving at velocity.
	/// </summary>
	public void Touch (GameObject obj, string message, Vector3 velocity) {
		obj.GetComponent<Rigidbody>().velocity = velocity;
		obj.SendMessage(message, new Collision(velocity, new ContactPoint(obj.transform.position - new Vector3(0f, 0.5f, 0f), new Vector3(0f, 1f, 0f))));
	}

	/// <summary>
	/// The one-shot sources playing under obj: impacts and the extra slide clip.
	/// </summary>
	public static AudioSource[] OneShots (GameObject obj) {
		return obj.GetComponentsInChildren<AudioSource>().Where(s => s.isPlaying && !s.loop).ToArray();
	}

	private GameObject TemplateSource (string name, bool loop) {
		var go = new GameObject(name);
		var source = go.AddComponent<AudioSource>();
		source.spatialBlend = 1f;
		source.loop = loop;
		go.transform.parent = holder.transform;
		return go;
	}

	private GameObject Interactive (string name, DynamicAudio3DStart.SndMode mode, Vector3 position) {
		var go = new GameObject(name);
		go.AddComponent<DynamicAudio3DStart>().SoundMode = mode;
		go.transform.position = position;
		go.transform.parent = interactiveobjects.transform;
		return go;
	}
}
