using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class SoundTests : Scene
{
    [Fact]
    public void Music_plays_intro_then_loop_and_changes_snapshot_after_the_set_repeats()
    {
        var mixer = new AudioMixer("mixer", new Dictionary<string, float> { ["vol"] = 0 });
        var place = Make<AudioSource>("place");
        (place.clip, place.loop) = (Clip(1), true);
        var bgm = Make<BGMController>("BGM");
        (bgm.au_s_place, bgm.mixer_A, bgm.intro_lp, bgm.loop_lp) = (place, mixer, Clip(1), Clip(1));
        bgm.ss_HAKO = new[] { new AudioMixerSnapshot(mixer, "a", new Dictionary<string, float> { ["vol"] = -5 }),
                              new AudioMixerSnapshot(mixer, "b", new Dictionary<string, float> { ["vol"] = -40 }) };
        (bgm.segmentRepeats, bgm.transitionTimes) = (new[] { 2, 2 }, new[] { 0f, 0f });
        Host.RunFrames(30);
        var sources = bgm.GetComponents<AudioSource>();
        Assert.True(sources[0].isPlaying);
        Assert.Equal(0f, sources[1].time);

        Host.RunFrames(48);
        Assert.True(sources[1].isPlaying && sources[1].time > 0);
        Assert.True(mixer.GetFloat("vol", out var vol) && vol == 0);

        Host.RunFrames(90);
        mixer.GetFloat("vol", out vol);
        Assert.Equal(-40, vol);
    }
}
