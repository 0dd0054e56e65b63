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
		Assert.Equal(5, starts.Length);
		foreach (var start in starts) {
			var audio = start.GetComponent<DynamicAudio3D>();
			Assert.True(start.GetComponent<Rigidbody>());
			Assert.Same(start.GetComponent<DynamicAudioController3D>(), audio.m_object);
			Assert.Equal("hardContactAudioClip_" + start.SoundMode, audio.contacts.hardContactAudioClip.name);
			Assert.Equal("softContactAudioClip_" + start.SoundMode, audio.contacts.softContactAudioClip.name);
			Assert.Equal("slideAudioClip_" + start.SoundMode, audio.slides.slideAudioClip.name);
			foreach (var source in new[] { audio.audioClipTemplate, audio.slides.hardSlideAudioSource, audio.slides.softSlideAudioSource }) {
				Assert.Same(start.transform, source.transform.parent);
				Assert.Equal(start.VolumeDistance, source.maxDistance);
			}
			Assert.Equal(0.1f, audio.slides.Speed.Min);
		}
	}
}
