/*
 * Checks each job of the demo end to end. Each test builds a scene with DemoScene.Build, drives it
 * through EngineLoop and the scene's helpers, and asserts on the components the scripts set up or
 * change. Build starts by resetting the engine's objects, pending starts, held keys and scheduled
 * calls, so no test sees objects or keys left by an earlier one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, through the scripts as the example's scene joins them.
/// </summary>
public class JobTests {

	[Fact]
	public void SetupGivesEveryObjectItsMaterialsClipsAndClonedSources () {
		var scene = DemoScene.Build();
		var starts = scene.interactiveobjects.GetComponentsInChildren<DynamicAudio3DStart>();
		// There are five objects: the three sliding ones, plus the ball and the bottle.
		Assert.Equal(5, starts.Length);
		foreach (var start in starts) {
			var audio = start.GetComponent<DynamicAudio3D>();
			// DemoScene adds only DynamicAudio3DStart, so the Rigidbody and controller checked
			// here come from the scripts. Assert.True goes through the bool conversion, so it
			// fails on null as well as on a destroyed component.
			Assert.True(start.GetComponent<Rigidbody>());
			Assert.Same(start.GetComponent<DynamicAudioController3D>(), audio.m_object);
			// DemoScene names each clip after the holder field it fills, so a match shows that the
			// script read the holder field for this object's SoundMode.
			Assert.Equal("hardContactAudioClip_" + start.SoundMode, audio.contacts.hardContactAudioClip.name);
			Assert.Equal("softContactAudioClip_" + start.SoundMode, audio.contacts.softContactAudioClip.name);
			Assert.Equal("slideAudioClip_" + start.SoundMode, audio.slides.slideAudioClip.name);
			foreach (var source in new[] { audio.audioClipTemplate, audio.slides.hardSlideAudioSource, audio.slides.softSlideAudioSource }) {
				// Each source must sit under its own object rather than under the holder where the
				// templates are, and must take the object's VolumeDistance.
				Assert.Same(start.transform, source.transform.parent);
				Assert.Equal(start.VolumeDistance, source.maxDistance);
			}
			Assert.Equal(0.1f, audio.slides.Speed.Min);
		}
	}

	[Fact]
	public void ImpactPlaysTheHardClipOnceAtTheContactByItsSpeed () {
		var scene = DemoScene.Build();
		var ball = GameObject.Find("plastic ball");
		scene.Touch(ball, "OnCollisionEnter", new Vector3(0f, -5.05f, 0f));
		EngineLoop.Run(0.3f);

		var shot = Assert.Single(DemoScene.OneShots(ball));
		Assert.Same(scene.holder.hardContactAudioClip_Plastic, shot.clip);
		// Touch puts the contact 0.5 below the object, so the ball at (-2, 3, 5) gives (-2, 2.5,
		// 5).
		Assert.Equal(new Vector3(-2f, 2.5f, 5f), shot.transform.position);
		// Speed 5.05 is halfway through 0.1..10: volume 0.85 and pitch 0.45, each ± 0.2.
		Assert.InRange(shot.volume, 0.65f, 1.05f);
		Assert.InRange(shot.pitch, 0.25f, 0.65f);
		// The blank clip is 44100 samples at 44100 Hz, so 1 s long, and at pitch 0.45 it plays
		// about 2.22 s. Two more frames are added, after which the one-shot's object must be
		// destroyed.
		EngineLoop.Run(shot.clip.length / shot.pitch + 0.04f);
		Assert.False(shot.gameObject);
	}

	[Fact]
	public void SlideDrivesTheLoopingSourceUntilTheContactsStop () {
		var scene = DemoScene.Build();
		var box = scene.slidingObjects[0];
		var slide = box.GetComponent<DynamicAudio3D>().slides.hardSlideAudioSource;
		// Thirty frames, 0.6 s, of contact along the floor at 4 m/s.
		for (int i = 0; i < 30; i++) {
			scene.Touch(box, "OnCollisionStay", new Vector3(4f, 0f, 0f));
			EngineLoop.Step();
		}
		Assert.True(slide.isPlaying);
		Assert.True(slide.loop);
		// The smoothed speed stays between 0.1 and 4 of the range 0.1..20, which maps to pitch
		// 0.6..0.8 and volume 0.8..1.
		Assert.InRange(slide.pitch, 0.6f, 0.64f);
		Assert.InRange(slide.volume, 0.8f, 0.84f);

		// One second with no contacts sent, after which the looping source must have stopped.
		EngineLoop.Run(1f);
		Assert.False(slide.isPlaying);
	}

	[Fact]
	public void DropdownIndexSwitchesEveryObjectToThatMaterial () {
		var scene = DemoScene.Build();
		// The test expects index 4 to select Stone for every object.
		scene.dropdown.value = 4;
		foreach (var start in scene.interactiveobjects.GetComponentsInChildren<DynamicAudio3DStart>()) {
			var audio = start.GetComponent<DynamicAudio3D>();
			Assert.Equal(DynamicAudio3DStart.SndMode.Stone, start.SoundMode);
			Assert.Same(scene.holder.hardContactAudioClip_Stone, audio.contacts.hardContactAudioClip);
			Assert.Same(scene.holder.softContactAudioClip_Stone, audio.contacts.softContactAudioClip);
			Assert.Same(scene.holder.slideAudioClip_Stone, audio.slides.slideAudioClip);
		}
	}

	[Fact]
	public void HoldingRPutsTheSlidingObjectsBack () {
		var scene = DemoScene.Build();
		// Positions are taken after Build's first frame, before any move.
		var started = scene.slidingObjects.Select(go => go.transform.position).ToArray();
		foreach (var go in scene.slidingObjects) {
			go.transform.position += new Vector3(1f, 2f, 3f);
			go.transform.localEulerAngles = new Vector3(10f, 45f, 0f);
			go.GetComponent<Rigidbody>().velocity = new Vector3(4f, 0f, 0f);
			// Angular velocity is set as well, so the reset must clear both kinds of motion.
			go.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 2f, 0f);
		}
		// R is held for one frame and never released here; the next test's Build clears held keys.
		EngineLoop.HoldKey("r", true);
		EngineLoop.Step();
		for (int i = 0; i < 3; i++) {
			Assert.Equal(started[i], scene.slidingObjects[i].transform.position);
			Assert.Equal(Vector3.zero, scene.slidingObjects[i].transform.localEulerAngles);
			// The bodies stop too, or they would slide away again once R is let go.
			Assert.Equal(Vector3.zero, scene.slidingObjects[i].GetComponent<Rigidbody>().velocity);
			Assert.Equal(Vector3.zero, scene.slidingObjects[i].GetComponent<Rigidbody>().angularVelocity);
		}
	}

	[Fact]
	public void ProjectileIsRemovedTenSecondsAfterStart () {
		var scene = DemoScene.Build();
		// Build's Step ran Start at time 0 and left the clock at 0.02 s. Run(9.9) adds 495 frames
		// to reach 9.92 s, and Run(0.2) reaches 10.12 s, so the two checks fall on either side of
		// 10 s.
		EngineLoop.Run(9.9f);
		Assert.True(scene.projectile);
		EngineLoop.Run(0.2f);
		Assert.False(scene.projectile);
	}
}
