/*
 * Checks single rules with one contact or a few contacts. The rules cover how a contact's velocity
 * against the floor normal chooses an impact or a slide, how close impacts merge, the lowest
 * impact speed, the slide's fade-in below its speed range, and a dropdown index with no material.
 * Each test builds a fresh scene and uses the wood plank or the metal box.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths that the jobs rest on.
/// </summary>
public class RuleTests {

	/// <summary>
	/// The rows are: into the floor on Stay is an impact only; along it on Stay is a slide only;
	/// away from it is neither; along it on Enter is an impact only.
	/// </summary>
	[Theory]
	[InlineData("OnCollisionStay", 0f, -3f, true, false)]
	[InlineData("OnCollisionStay", 3f, 0f, false, true)]
	[InlineData("OnCollisionStay", 0f, 3f, false, false)]
	[InlineData("OnCollisionEnter", 3f, 0f, true, false)]
	public void ContactIsAnImpactIntoTheSurfaceOrOnEnterASlideAlongItAndNeitherAway (string message, float x, float y, bool impact, bool slide) {
		var scene = DemoScene.Build();
		var plank = scene.slidingObjects[1];
		scene.Touch(plank, message, new Vector3(x, y, 0f));
		// The slide shows in localSlideVelocity right away, before any frame runs, while the
		// impact is checked after 0.3 s of frames.
		Assert.Equal(slide, plank.GetComponent<DynamicAudioController3D>().localSlideVelocity.sqrMagnitude > 0f);
		EngineLoop.Run(0.3f);
		Assert.Equal(impact, DemoScene.OneShots(plank).Length == 1);
	}

	[Fact]
	public void ImpactsWithinOneIntervalMakeOneReportAtTheirAveragePoint () {
		var scene = DemoScene.Build();
		var plank = scene.slidingObjects[1];
		plank.GetComponent<Rigidbody>().velocity = new Vector3(0f, -3f, 0f);
		foreach (var point in new[] { new Vector3(-1f, 0f, 0f), new Vector3(1f, 0f, 1f) }) {
			// Two Stay contacts go in one frame apart, at (-1, 0, 0) and (1, 0, 1), whose average
			// is (0, 0, 0.5).
			plank.SendMessage("OnCollisionStay", new Collision(new Vector3(0f, -3f, 0f), new ContactPoint(point, new Vector3(0f, 1f, 0f))));
			EngineLoop.Step();
		}
		EngineLoop.Run(0.3f);
		Assert.Equal(new Vector3(0f, 0f, 0.5f), Assert.Single(DemoScene.OneShots(plank)).transform.position);
	}

	[Fact]
	public void ImpactSlowerThanTheContactSpeedMinPlaysNothing () {
		var scene = DemoScene.Build();
		var plank = scene.slidingObjects[1];
		// The body moves into the floor, but the floor moves with it: the impact is 0.05 m/s.
		plank.GetComponent<Rigidbody>().velocity = new Vector3(0f, -1f, 0f);
		plank.SendMessage("OnCollisionStay", new Collision(new Vector3(0f, -0.05f, 0f), new ContactPoint(Vector3.zero, new Vector3(0f, 1f, 0f))));
		EngineLoop.Run(0.3f);
		Assert.Empty(DemoScene.OneShots(plank));
	}

	[Fact]
	public void SlideBetweenTheCutoutAndSpeedMinFadesInFromSilence () {
		var scene = DemoScene.Build();
		var box = scene.slidingObjects[0];
		var slide = box.GetComponent<DynamicAudio3D>().slides.hardSlideAudioSource;
		for (int i = 0; i < 30; i++) {
			scene.Touch(box, "OnCollisionStay", new Vector3(0.065f, 0f, 0f));
			EngineLoop.Step();
		}
		// The smoothed speed of about 0.05 lies between the cutout 0.01 and 0.1, so pitch and volume
		// rise together from 0 toward the range's start, 0.6 and 0.8.
		Assert.True(slide.isPlaying);
		Assert.InRange(slide.pitch, 0.01f, 0.5f);
		Assert.Equal(slide.pitch / 0.6f, slide.volume / 0.8f, 4);
	}

	[Fact]
	public void DropdownIndexOutsideTheMaterialsChangesNothing () {
		var scene = DemoScene.Build();
		var before = Materials(scene);
		// Equal compares the arrays entry by entry, so any changed mode or clip fails, and so does
		// a change in order.
		scene.dropdown.value = 5;
		Assert.Equal(before, Materials(scene));
	}

	/// <summary>
	/// Flattens each object's mode and three clips into one array, four entries per object, in
	/// GetComponentsInChildren order.
	/// </summary>
	private static object[] Materials (DemoScene scene) {
		return scene.interactiveobjects.GetComponentsInChildren<DynamicAudio3D>()
			.SelectMany(audio => new object[] { audio.GetComponent<DynamicAudio3DStart>().SoundMode, audio.contacts.hardContactAudioClip, audio.contacts.softContactAudioClip, audio.slides.slideAudioClip })
			.ToArray();
	}
}
