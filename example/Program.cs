/*
 * Acts as the host for the demo: it builds the scene once into s_scene, then runs six numbered
 * jobs in order. Each job feeds input to the scripts and then advances time. Input goes in through
 * DemoScene.Touch, the dropdown's value, EngineLoop.HoldKey and direct edits of transforms and
 * bodies. Time moves only through Frames, which also reports new one-shots, so each printed line
 * shows the scene after whole frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the host's part: builds the scene, runs its frames, sends the collisions, holds R and
/// picks in the dropdown, and prints what each job did.
/// </summary>
public static class Program {
	/// <summary>
	/// Holds the sources already printed for the whole run, so a one-shot that plays across many
	/// frames is printed once.
	/// </summary>
	private static readonly HashSet<AudioSource> s_reported = new HashSet<AudioSource>();
	private static DemoScene s_scene;

	public static void Main () {
		s_scene = DemoScene.Build();
		Console.WriteLine("1. Setup by material");
		PrintClips();

		Console.WriteLine("2. Impact: the plastic ball lands at 5 m/s");
		GameObject ball = GameObject.Find("plastic ball");
		s_scene.Touch(ball, "OnCollisionEnter", new Vector3(0f, -5f, 0f));
		Frames(0.4f);

		Console.WriteLine("3. Slide: the metal box slides at 4 m/s for 0.6 s, then rests");
		GameObject box = s_scene.slidingObjects[0];
		AudioSource slide = box.GetComponent<DynamicAudio3D>().slides.hardSlideAudioSource;
		// Contacts go in on frames 1 to 30, which is 0.6 s at 0.02 s a frame. Frames 31 to 60 show
		// the slide source after contacts stop, with a line printed every sixth frame.
		for (int i = 1; i <= 60; i++) {
			if (i <= 30) s_scene.Touch(box, "OnCollisionStay", new Vector3(4f, 0f, 0f));
			Frames(EngineLoop.FrameSeconds);
			if (i % 6 == 0) Console.WriteLine($"  t={Time.time:F2} slide source: pitch {slide.pitch:F2}, volume {slide.volume:F2}, {(slide.isPlaying ? "playing" : "stopped")}");
		}

		Console.WriteLine("4. Material switch: the dropdown picks index 1");
		// Setting the value fires onValueChanged because 1 differs from the starting index 0.
		s_scene.dropdown.value = 1;
		PrintClips();

		Console.WriteLine("5. Reset: the sliding objects are moved, turned and set sliding, then R is held");
		foreach (var go in s_scene.slidingObjects) {
			go.transform.position += new Vector3(1f, 2f, 3f);
			go.transform.localEulerAngles = new Vector3(10f, 45f, 0f);
			go.GetComponent<Rigidbody>().velocity = new Vector3(4f, 0f, 0f);
		}
		PrintSlidingObjects();
		// R is held for exactly one frame and released before the second print.
		EngineLoop.HoldKey("r", true);
		Frames(EngineLoop.FrameSeconds);
		EngineLoop.HoldKey("r", false);
		PrintSlidingObjects();

		Console.WriteLine("6. Projectile: removed 10 s after its Start");
		foreach (float until in new[] { 9.9f, 10.1f }) {
			// Starting from 1.64 s, the first pass rounds 8.26 / 0.02 to 413 frames and ends near
			// 9.90 s. The check uses the engine's bool conversion, which is false once the object
			// is destroyed.
			Frames(until - Time.time);
			Console.WriteLine($"  t={Time.time:F2} the projectile {(s_scene.projectile ? "still exists" : "is gone")}");
		}
	}

	// Runs frames and prints each one-shot that starts to play in them.
	private static void Frames (float seconds) {
		// Rounding rather than truncating matters because 0.4 / 0.02 in float math may come out
		// just under 20. A zero or negative span runs no frame.
		for (int i = (int)Math.Round(seconds / EngineLoop.FrameSeconds); i > 0; i--) {
			EngineLoop.Step();
			foreach (var source in DemoScene.OneShots(s_scene.interactiveobjects)) {
				if (s_reported.Add(source)) Console.WriteLine($"  t={Time.time:F2} one-shot {source.clip.name}: volume {source.volume:F2}, pitch {source.pitch:F2}, at {source.transform.position}");
			}
		}
	}

	private static void PrintClips () {
		foreach (var start in s_scene.interactiveobjects.GetComponentsInChildren<DynamicAudio3DStart>()) {
			var audio = start.GetComponent<DynamicAudio3D>();
			Console.WriteLine($"  {start.gameObject.name} ({start.SoundMode}): {audio.contacts.hardContactAudioClip.name}, {audio.contacts.softContactAudioClip.name}, {audio.slides.slideAudioClip.name}");
		}
	}

	private static void PrintSlidingObjects () {
		foreach (var go in s_scene.slidingObjects) Console.WriteLine($"  {go.name} at {go.transform.position}, turned {go.transform.localEulerAngles}, moving at {go.GetComponent<Rigidbody>().velocity}");
	}
}
