/*
 * Checks the music, filter, meter and stop-sound scripts against a small AudioMixer whose
 * parameters the tests read back. Dj builds the tagged whale and touch manager, a mixer, and 23
 * snapshots that each write their own index to "mix". Reading "mix" therefore tells which snapshot
 * was applied last. The static track_NO and wait_time are set directly to steer DJ_MIX_code, and
 * finger input comes from Host.SetTouches and Host.Tap with frames run afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class SoundTests : Scene
{
    /// <summary>The whale with DJ_MIX_code, its touch manager, and a mixer whose "mix" is the last snapshot's index.</summary>
    static DJ_MIX_code Dj()
    {
        // The whale is tagged and gets a collider of radius 2, 10 units along z from the origin.
        var whale = new GameObject("whale") { tag = "whale" };
        whale.AddComponent<Collider>().radius = 2;
        whale.transform.position = new Vector3(0, 0, 10);
        Make<TouchManager>("touch").tag = "tchmngr";
        // "mix" starts at -1, an index no snapshot writes, so reading -1 means no snapshot has
        // been applied since it was set.
        var mixer = new AudioMixer("mixer", new Dictionary<string, float> { ["cutoff_MIXer"] = 0, ["rezo_MIXer"] = 0, ["mix"] = -1 });
        var dj = whale.AddComponent<DJ_MIX_code>();
        dj.mxr_A = mixer;
        // Snapshot i sets "mix" to i for i from 0 to 22, and all 23 transition times are 0.
        dj.ss_S = Enumerable.Range(0, 23).Select(i => new AudioMixerSnapshot(mixer, "s", new Dictionary<string, float> { ["mix"] = i })).ToArray();
        dj.transitionTimes = new float[23];
        (dj.sldr_ctoff, dj.sldr_reso) = (Make<Slider>("sldr_ctoff"), Make<Slider>("sldr_reso"));
        return dj;
    }

    /// <summary>
    /// NaN marks a parameter the mixer lacks, so a missing name fails every equality and range
    /// check.
    /// </summary>
    static float Get(DJ_MIX_code dj, string name) => dj.mxr_A.GetFloat(name, out var value) ? value : float.NaN;

    [Fact]
    public void Track_slider_names_the_track_and_moves_to_a_snapshot_of_it()
    {
        var dj = Dj();
        var slider = Make<Slider>("sldr_D");
        slider.maxValue = 2;
        var label = Make<Text>("lbl_D");
        slider.gameObject.AddComponent<fnc_slider_D>().lbl_D = label;
        Host.RunFrames(1);
        Assert.Equal("track:[\"midnight high\"]", label.text);
        // Slider value 2 is expected to select track 2, named underwater, whose snapshots are 17
        // to 22.
        slider.value = 2;
        Host.RunFrames(2);
        Assert.Equal(2, DJ_MIX_code.track_NO);
        Assert.Equal("track:[\"underwater\"]", label.text);
        Assert.InRange(Get(dj, "mix"), 17, 22);
    }

    [Fact]
    public void Each_track_mixes_only_its_own_snapshots()
    {
        var dj = Dj();
        // With wait_time 0, 300 frames per track are expected to reach every snapshot index of
        // that track and no other.
        DJ_MIX_code.wait_time = 0;
        foreach (var (track, low, high) in new[] { (0, 0, 6), (1, 8, 15), (2, 17, 22) })
        {
            DJ_MIX_code.track_NO = track;
            var seen = new HashSet<float>();
            for (int i = 0; i < 300; i++)
            {
                Host.RunFrames(1);
                seen.Add(Get(dj, "mix"));
            }
            // Exact equality with the sorted set means every index in range was used and none
            // outside it, including -1 and the unused 7 and 16. Track 0 owns 0 to 6, track 1 owns
            // 8 to 15 and track 2 owns 17 to 22.
            Assert.Equal(Enumerable.Range(low, high - low + 1).Select(i => (float)i), seen.OrderBy(v => v));
        }
    }

    [Fact]
    public void Auto_mix_changes_snapshot_after_the_wait_and_the_track_is_restored_at_launch()
    {
        Dj();
        Host.RunFrames(1);
        // Track 1 is selected and kept for a frame. The reset with the same prefs path then acts
        // as a relaunch.
        DJ_MIX_code.track_NO = 1;
        Host.RunFrames(1);

        Host.Reset(prefs);
        // track_NO is cleared by hand, so the 1 read after two frames can only have come back from
        // the prefs file.
        DJ_MIX_code.track_NO = 0;
        var dj = Dj();
        DJ_MIX_code.wait_time = 1;
        Host.RunFrames(2);
        Assert.Equal(1, DJ_MIX_code.track_NO);
        // "mix" is forced to -1 so that a change shows. With wait_time 1 it must still read -1
        // after 30 frames, and within track 1's 8 to 15 after 40 more.
        dj.mxr_A.SetFloat("mix", -1);
        Host.RunFrames(30);
        Assert.Equal(-1, Get(dj, "mix"));
        Host.RunFrames(40);
        Assert.InRange(Get(dj, "mix"), 8, 15);
    }

    [Fact]
    public void Two_fingers_move_the_filter_pad_from_the_pointer()
    {
        var dj = Dj();
        Make<Text>("lbl_B").gameObject.AddComponent<fnc_txt_disp_B>();
        foreach (var (x, y) in new[] { (750f, 500f), (250f, 0f) })
        {
            // On the 1000 by 500 screen that Scene sets, the pointers (750, 500) and (250, 0) are
            // both expected to give the top values. Those are resonance 1.05 and cutoff 13000,
            // with the cutoff slider at 1 and the resonance slider at 1.05 over 1.6, about 0.656.
            Host.SetTouches(1, new Vector2(x, y), new Vector2(10, 10));
            Host.RunFrames(2);
            Assert.Equal(1.05f, Get(dj, "rezo_MIXer"), 4);
            Assert.Equal(13000f, Get(dj, "cutoff_MIXer"), 2);
            Assert.Equal(1f, dj.sldr_ctoff.value, 4);
            Assert.Equal(1.05f / 1.6f, dj.sldr_reso.value, 4);
            Assert.Equal("cutoff:13000/ reso:1.05", Find<Text>("lbl_B").text);
        }
        // A pointer inside those corners, (400, 375), gives lower values: resonance 0.72 and
        // cutoff 6525.
        Host.SetTouches(1, new Vector2(400, 375), new Vector2(10, 10));
        Host.RunFrames(2);
        Assert.Equal(0.72f, Get(dj, "rezo_MIXer"), 4);
        Assert.Equal(6525f, Get(dj, "cutoff_MIXer"), 2);
    }

    [Fact]
    public void Finger_counts_drags_swipes_and_flicks_reach_label_A()
    {
        MainCamera().gameObject.AddComponent<SmoothCameraOrbit>();
        Dj();
        var label = Make<Text>("lbl_A").gameObject.AddComponent<fnc_txt_disp_A>();
        // With two fingers down, the first frame shows the touch-start text and the second shows
        // the ongoing two-finger text.
        Host.SetTouches(1, new Vector2(500, 250), new Vector2(200, 200));
        Host.RunFrames(1);
        Assert.Equal("二本指-タッチ開始なう。", label.txt_A.text);
        Host.RunFrames(1);
        Assert.Equal("二本指なう。", label.txt_A.text);
        // Moving the first finger from (500, 250) to (600, 250) is expected in the swipe text as
        // the new position [600,250] and the change [100,0].
        Host.SetTouches(1, new Vector2(600, 250), new Vector2(200, 200));
        Host.RunFrames(1);
        Assert.Equal("二本指-スワイプなう。 [600,250][100,0]", label.txt_A.text);
        // Lifting the fingers after that rightward move reports a flick to the Right. Holding the
        // pointer down afterwards reports a drag.
        Host.SetTouches(1);
        Host.RunFrames(1);
        Assert.StartsWith("二本指-フリック終了検出なう [Right,", label.txt_A.text);
        Host.SetPointer(new Vector2(500, 250), true);
        Host.RunFrames(1);
        Assert.StartsWith("二本指-ドラッグなう。", label.txt_A.text);
    }
    [Fact]
    public void Music_plays_intro_then_loop_and_changes_snapshot_after_the_set_repeats()
    {
        var mixer = new AudioMixer("mixer", new Dictionary<string, float> { ["vol"] = 0 });
        var place = Make<AudioSource>("place");
        (place.clip, place.loop) = (Clip(1), true);
        var bgm = Make<BGMController>("BGM");
        (bgm.au_s_place, bgm.mixer_A, bgm.intro_lp, bgm.loop_lp) = (place, mixer, Clip(1), Clip(1));
        // Snapshot a sets vol to -5 and snapshot b sets it to -40, each for 2 repeats with no
        // transition time.
        bgm.ss_HAKO = new[] { new AudioMixerSnapshot(mixer, "a", new Dictionary<string, float> { ["vol"] = -5 }),
                              new AudioMixerSnapshot(mixer, "b", new Dictionary<string, float> { ["vol"] = -40 }) };
        (bgm.segmentRepeats, bgm.transitionTimes) = (new[] { 2, 2 }, new[] { 0f, 0f });
        // After 30 frames the first AudioSource on the BGM object is playing and the second has
        // not started. 48 frames later the second is playing, while vol is still at its starting
        // 0.
        Host.RunFrames(30);
        var sources = bgm.GetComponents<AudioSource>();
        Assert.True(sources[0].isPlaying);
        Assert.Equal(0f, sources[1].time);

        Host.RunFrames(48);
        Assert.True(sources[1].isPlaying && sources[1].time > 0);
        Assert.True(mixer.GetFloat("vol", out var vol) && vol == 0);

        // 90 more frames are expected to bring vol to -40, snapshot b's value.
        Host.RunFrames(90);
        mixer.GetFloat("vol", out vol);
        Assert.Equal(-40, vol);
    }
}

public class MeterTests : Scene
{
    [Fact]
    public void Spectrum_meters_follow_what_plays()
    {
        var meters = Make<fnc_spe_ana>("meters");
        Transform Bar(string name) => Make<Transform>(name);
        (meters.meter_A, meters.meter_B, meters.meter_C, meters.meter_D, meters.meter_E) = (Bar("A"), Bar("B"), Bar("C"), Bar("D"), Bar("E"));
        (meters.meter_F, meters.meter_G, meters.meter_H, meters.EQ_ball_H_L, meters.EQ_ball_H_R) = (Bar("F"), Bar("G"), Bar("H"), Bar("L"), Bar("R"));
        // The tone is a looped one-second 300 Hz sine at 48000 samples a second, so its spectrum
        // has a single peak.
        var tone = AudioClip.Create("tone", 48000, 1, 48000, false);
        tone.SetData(Enumerable.Range(0, 48000).Select(i => (float)System.Math.Sin(2 * System.Math.PI * 300 * i / 48000)).ToArray(), 0);
        var source = meters.gameObject.AddComponent<AudioSource>();
        (source.clip, source.loop, source.playOnAwake) = (tone, true, false);
        // Before Play nothing sounds, and meter H stays at 0.
        Host.RunFrames(2);
        Assert.Equal(0f, meters.meter_H.localScale.y);

        source.Play();
        Host.RunFrames(2);
        // Once the tone plays, meter E is expected to rise above 1 while meter C stays near 0, and
        // both balls widen past 1.
        Assert.True(meters.meter_E.localScale.y > 1 && meters.meter_C.localScale.y < 0.01f);
        Assert.True(meters.EQ_ball_H_L.localScale.x > 1 && meters.EQ_ball_H_R.localScale.x > 1);
    }

    [Fact]
    public void Stop_sound_plays_when_auto_mode_ends()
    {
        // With auto_wait 1, auto mode is expected to start within 90 frames with no touches.
        MainCamera().gameObject.AddComponent<SmoothCameraOrbit>().auto_wait = 1;
        var source = Make<AudioSource>("stop");
        (source.clip, source.playOnAwake) = (Clip(5), false);
        source.gameObject.AddComponent<just_snd_stop>().AC_A = Clip(1);
        Host.RunFrames(90);
        Assert.Equal(1, SmoothCameraOrbit.auto_mode_flg);
        Assert.False(source.isPlaying);
        // A touch ends auto mode, and the stop sound is expected to be playing after that frame.
        Host.SetTouches(1, new Vector2(10, 10));
        Host.RunFrames(1);
        Assert.True(source.isPlaying);
    }
}
