/*
 * Checks the on-screen controls from the outside. Each test builds a few named objects through the
 * Scene helpers and attaches the script under test. It drives that script with Host clicks, taps,
 * touches and frame runs, then asserts what GameObject.Find still reaches and what texts, slider
 * values and angles read. Shown is only a Find check, so "hidden" here means the name is no longer
 * found. Several scripts keep state in static fields such as btn_A_push.disp_flg and
 * DJ_MIX_code.track_NO, so a test that builds twice or sets one of them must set it itself first.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlsTests : Scene
{
    /// <summary>
    /// These names become the canvas children. By Scene.Canvas's prefixes, lbl_ and txt_ names
    /// become Texts, sldr_ names become Sliders reaching 200 and btn_ names become Buttons, so
    /// lbl_howto, for one, is a Text.
    /// </summary>
    static readonly string[] controls =
    {
        "lbl_A", "lbl_B", "lbl_C", "lbl_D", "txt_dbl_tap", "sldr_A", "sldr_B", "sldr_C", "sldr_D", "sldr_balancer",
        "sldr_HP", "btn_HP", "btn_howto", "btn_howto_back", "btn_pre", "btn_pre_gamen",
        "lbl_log_A", "lbl_log_B", "lbl_log_C", "lbl_log_D", "lbl_howto", "sldr_ctoff", "sldr_reso",
    };

    /// <summary>The canvas, platform_chk, label A and the toggle button on "btn_A".</summary>
    internal static void Build(int release_disp = 0)
    {
        var canvas = Canvas(controls);
        Make<platform_chk>("platform_chk");
        GameObject.Find("lbl_A").AddComponent<fnc_txt_disp_A>();
        // btn_A has no parent, so it is not among the canvas children that the toggle is expected
        // to hide and show. It can therefore be clicked again to hide them.
        var toggle = Make<Button>("btn_A").gameObject.AddComponent<btn_A_push>();
        toggle.cvs = canvas;
        toggle.release_disp = release_disp;
        // One frame is run before returning, so every test starts from the state after that first
        // frame, with the controls already hidden.
        Host.RunFrames(1);
    }

    [Fact]
    public void Controls_start_hidden_and_a_click_shows_them_then_hides_them()
    {
        Build();
        Assert.False(Shown("sldr_A"));
        Assert.Equal("GUIのオフ", Find<Text>("lbl_A").text);

        Host.Click("btn_A");
        Host.RunFrames(1);
        // The click is expected to show every slider and button of the panel, plus the first log
        // label and the double-tap text. lbl_howto belongs to the how-to panel and stays hidden.
        // The platform is not set here, and btn_pre is expected to show as well.
        foreach (var name in new[] { "sldr_A", "sldr_B", "sldr_C", "sldr_D", "sldr_balancer", "sldr_HP", "btn_HP", "btn_howto", "sldr_ctoff", "sldr_reso", "lbl_log_A", "txt_dbl_tap" })
            Assert.True(Shown(name), name);
        Assert.False(Shown("lbl_howto"));
        Assert.True(Shown("btn_pre"));
        Assert.Equal("GUIのオン", Find<Text>("lbl_A").text);

        // A second click is expected to hide the controls again, so btn_A_push toggles rather than
        // only showing.
        Host.Click("btn_A");
        Host.RunFrames(1);
        Assert.False(Shown("sldr_A"));
    }
}

public class ControlRulesTests : Scene
{
    [Fact]
    public void Show_branch_keeps_btn_pre_for_android_and_iphone_only_and_release_disp_keeps_the_log_hidden()
    {
        // Each pair is a platform and whether btn_pre should show: iPhone shows it and Windows
        // does not. Android is covered by the plain ControlsTests test.
        foreach (var (platform, shown) in new[] { (RuntimePlatform.IPhonePlayer, true), (RuntimePlatform.WindowsPlayer, false) })
        {
            // The constructor's reset ran only once for the whole test. Each pass therefore resets
            // again with the same prefs file and clears the static disp_flg by hand, as the
            // constructor does, before Build makes a fresh canvas.
            Host.Reset(prefs);
            btn_A_push.disp_flg = 0;
            Host.SetPlatform(platform);
            // With release_disp 1, the showing click is expected to bring up sldr_A but leave
            // sldr_B and the log label lbl_log_A hidden.
            ControlsTests.Build(release_disp: 1);
            Host.Click("btn_A");
            Host.RunFrames(1);
            Assert.Equal(shown, Shown("btn_pre"));
            Assert.True(Shown("sldr_A"));
            Assert.False(Shown("sldr_B"));
            Assert.False(Shown("lbl_log_A"));
        }
    }
}

public class PanelTests : Scene
{
    [Fact]
    public void Howto_button_shows_the_panel_and_its_back_button_hides_it()
    {
        var canvas = Canvas("btn_howto", "lbl_howto", "btn_howto_back");
        GameObject.Find("btn_howto").AddComponent<fnc_howto_disp>().cvs = canvas;
        GameObject.Find("btn_howto_back").AddComponent<btn_hide_howto>();
        Host.RunFrames(1);
        // After the first frame the how-to text is expected to be hidden before any click.
        Assert.False(Shown("lbl_howto"));

        Host.Click("btn_howto");
        Host.RunFrames(1);
        Assert.True(Shown("lbl_howto"));
        Assert.True(Shown("btn_howto_back"));

        // The back button is expected to hide both the panel text and itself.
        Host.Click("btn_howto_back");
        Host.RunFrames(1);
        Assert.False(Shown("lbl_howto"));
        Assert.False(Shown("btn_howto_back"));
    }

    [Fact]
    public void Equalizer_starts_hidden_and_each_double_tap_flips_it()
    {
        // The nine equalizer pieces are bare objects whose only component is the Transform that
        // Make returns. They reach fnc_EQ_disp_hide through its fields.
        var eq = Make<fnc_EQ_disp_hide>("EQ");
        GameObject Bar(string name) => Make<Transform>(name).gameObject;
        (eq.EQ_A, eq.EQ_B, eq.EQ_C, eq.EQ_D) = (Bar("EQ_A"), Bar("EQ_B"), Bar("EQ_C"), Bar("EQ_D"));
        (eq.EQ_E, eq.EQ_F, eq.EQ_G, eq.EQ_H, eq.EQ_ball) = (Bar("EQ_E"), Bar("EQ_F"), Bar("EQ_G"), Bar("EQ_H"), Bar("EQ_ball"));
        // DemoScript is put in the scene alongside the equalizer. The Scene constructor clears its
        // static flg_dbl_tap, so no earlier test's tap carries over.
        Make<DigitalRubyShared.DemoScript>("DemoScript");
        Host.RunFrames(1);
        Assert.False(Shown("EQ_A"));

        // A two-tap at one point followed by three frames is expected to show all the bars and the
        // ball. A second two-tap hides them again, checked on EQ_H.
        Host.Tap(new Vector2(10, 10), 2);
        Host.RunFrames(3);
        Assert.True(Shown("EQ_A") && Shown("EQ_ball"));

        Host.Tap(new Vector2(10, 10), 2);
        Host.RunFrames(3);
        Assert.False(Shown("EQ_H"));
    }

    [Fact]
    public void Eq_sliders_show_the_current_tracks_volumes_and_follow_the_controls()
    {
        // The expected slider values are each volume plus 80: tracks 0, 1 and 2 read -10, -20 and
        // -30 as 70, 60 and 50.
        var volumes = new System.Collections.Generic.Dictionary<string, float> { ["vol_A_A"] = -10, ["vol_B_A"] = -20, ["vol_C_A"] = -30 };
        var eq = Make<fnc_disp_EQ>("EQ");
        eq.mxr_A = new UnityEngine.Audio.AudioMixer("mixer", volumes);
        // Each slider gets maxValue 100 because Slider.value clamps to its range, and the default
        // maximum of 1 would turn 70 into 1.
        Slider Bar(string name) { var s = Make<Slider>(name); s.maxValue = 100; return s; }
        (eq.sli_a, eq.sli_b, eq.sli_c, eq.sli_d, eq.sli_e) = (Bar("sli_a"), Bar("sli_b"), Bar("sli_c"), Bar("sli_d"), Bar("sli_e"));
        (eq.sli_f, eq.sli_g, eq.sli_h, eq.sli_vol_L, eq.sli_vol_R) = (Bar("sli_f"), Bar("sli_g"), Bar("sli_h"), Bar("L"), Bar("R"));
        // With disp_flg at 1 the equalizer sliders are expected to be hidden; back at 0 they show.
        btn_A_push.disp_flg = 1;
        Host.RunFrames(1);
        Assert.False(Shown("sli_a"));

        btn_A_push.disp_flg = 0;
        foreach (var (track, value) in new[] { (0, 70f), (1, 60f), (2, 50f) })
        {
            // track_NO is static, so setting it directly picks the track that fnc_disp_EQ reads on
            // the next frame.
            DJ_MIX_code.track_NO = track;
            Host.RunFrames(1);
            Assert.Equal(value, eq.sli_a.value);
        }
        Assert.True(Shown("sli_h"));
    }
}

public class SliderTests : Scene
{
    /// <summary>A slider from min to max carrying script T, with its label; one frame run.</summary>
    static (Slider, Text) Slider<T>(float min, float max) where T : MonoBehaviour, new()
    {
        // The slider is named after the script type.
        var slider = Make<Slider>(typeof(T).Name);
        (slider.minValue, slider.maxValue) = (min, max);
        var label = Make<Text>("label");
        var script = slider.gameObject.AddComponent<T>();
        // Reflection gives the label to the first Text-typed field among T's public fields.
        // Array.Find returns null when there is none, and SetValue on null then throws, so T must
        // declare such a field.
        System.Array.Find(typeof(T).GetFields(), f => f.FieldType == typeof(Text)).SetValue(script, label);
        Host.RunFrames(1);
        return (slider, label);
    }

    [Fact]
    public void Test_button_logs_two_lines()
    {
        Make<Button>("btn_B").gameObject.AddComponent<btn_B_push>();
        Host.RunFrames(1);
        // Debug.Log ends each message with a newline. Splitting with empty entries removed
        // therefore counts the written lines exactly, here two.
        Assert.Equal(2, Log(() => Host.Click("btn_B")).Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length);
    }

    [Fact]
    public void Mix_interval_slider_sets_the_wait_time()
    {
        var (slider, label) = Slider<fnc_slider_A>(1, 200);
        // Before any change the label is expected to show 1 second, the slider's minimum.
        Assert.Equal("mix changer:[1 sec]", label.text);
        slider.value = 30;
        Host.RunFrames(1);
        // The slider value becomes DJ_MIX_code's static wait_time, which Scene resets to 120
        // before each test.
        Assert.Equal(30f, DJ_MIX_code.wait_time);
        Assert.Equal("mix changer:[30 sec]", label.text);
    }

    [Fact]
    public void Filter_mode_slider_names_the_mode_on_its_label_and_label_C()
    {
        var mode = Make<Text>("mode").gameObject.AddComponent<cs_mode_disp>();
        var (slider, label) = Slider<fnc_slider_B>(0, 3);
        // The first label reads "random", with the Scene constructor leaving
        // DJ_MIX_code.filter_mode at 1. Values 0, 2 and 3 are then expected to read manual, blight
        // and dark on both labels.
        Assert.Equal("random", label.text);
        foreach (var (value, name) in new[] { (0, "manual"), (2, "blight"), (3, "dark") })
        {
            slider.value = value;
            Host.RunFrames(2);
            Assert.Equal(name, label.text);
            Assert.Equal("filter_mode :" + name, mode.GetComponent<Text>().text);
        }
    }

    [Fact]
    public void Speed_slider_sets_the_time_scale()
    {
        var (slider, label) = Slider<fnc_slider_C>(0, 3);
        slider.value = 2;
        Host.RunFrames(1);
        // The slider value is expected to become Time.timeScale unchanged: 2 gives 2.
        Assert.Equal(2f, Time.timeScale);
        Assert.Equal("speed: [2]", label.text);
    }

    [Fact]
    public void Auto_horizontal_levels_a_tilted_object_only_while_on()
    {
        MainCamera();
        var sub = Make<cls_nw_move_A>("sub");
        // The submarine starts pitched 30 degrees about x.
        sub.transform.rotation = Quaternion.Euler(30, 0, 0);
        var (slider, label) = Slider<fnc_slider_balancer>(0, 1);
        Assert.Equal("auto horizontal : on ", label.text);
        // After 120 frames with auto horizontal on, the pitch is expected to have come down from
        // 30 but not yet to level, so anything from 1 to 28 degrees passes.
        Host.RunFrames(120);
        Assert.InRange(sub.transform.eulerAngles.x, 1, 28);

        slider.value = 0;
        // One frame after switching off lets the change take effect. The pitch read then must stay
        // exactly the same over the next 60 frames.
        Host.RunFrames(1);
        float tilt = sub.transform.eulerAngles.x;
        Host.RunFrames(60);
        Assert.Equal("auto horizontal : off", label.text);
        Assert.Equal(tilt, sub.transform.eulerAngles.x);
    }
}

public class HintTests : Scene
{
    static disp_controll_mode Hints()
    {
        // The orbit uses auto_wait 1 around the whale placed 20 units ahead. hints.camera_A finds
        // the camera by its name, Main_Camera.
        var orbit = MainCamera().gameObject.AddComponent<SmoothCameraOrbit>();
        (orbit.auto_wait, orbit.target) = (1, Make<Transform>("whale"));
        orbit.target.position = new Vector3(0, 0, 20);
        Make<DigitalRubyShared.DemoScript>("DemoScript");
        var hints = Make<disp_controll_mode>("hints");
        (hints.spr_A, hints.spr_B, hints.spr_C, hints.spr_D, hints.spr_E) = (new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite());
        (hints.img_A, hints.img_B, hints.img_B_suihei, hints.txt_A) = (Make<Image>("img_A"), Make<Image>("img_B"), Make<Image>("level"), Make<Text>("txt_A"));
        (hints.camera_A, hints.sldr_suihei) = (GameObject.Find("Main_Camera"), Make<Slider>("pitch"));
        (hints.sldr_suihei.minValue, hints.sldr_suihei.maxValue) = (-90, 90);
        return hints;
    }

    [Fact]
    public void Hints_follow_finger_mode_auto_mode_and_double_taps_then_hide()
    {
        var hints = Hints();
        // Two touches are expected to put the audio filter hint in the text.
        Host.SetTouches(1, new Vector2(10, 10), new Vector2(20, 20));
        Host.RunFrames(1);
        Assert.Equal("audio filter [cutoff/resonance]", hints.txt_A.text);
        // One finger, after two frames, is expected to give the submarine hint with image A on
        // sprite B.
        Host.SetTouches(1, new Vector2(10, 10));
        Host.RunFrames(2);
        Assert.True(hints.img_A.enabled && hints.img_A.sprite == hints.spr_B);
        Assert.Equal("submarine control", hints.txt_A.text);
        Host.SetTouches(1, new Vector2(20, 10));
        Host.RunFrames(1);

        // With no fingers, after 55 frames the camera is expected to have turned about 2 degrees
        // around y, which shows that auto mode is running.
        Host.SetTouches(1);
        Host.RunFrames(55);
        Assert.InRange(hints.camera_A.transform.eulerAngles.y, 1.9f, 2.1f);
        // 185 more frames are expected to hide image A and the text and to bring image B up on
        // sprite D. 180 frames after that, image B is hidden too.
        Host.RunFrames(185);
        Assert.False(hints.img_A.enabled || hints.txt_A.enabled);
        Assert.True(hints.img_B.enabled && hints.img_B.sprite == hints.spr_D);
        Host.RunFrames(180);
        Assert.False(hints.img_B.enabled);

        // A two-finger touch after the hints have gone shows the filter text again, now with image
        // B on sprite C.
        Host.SetTouches(1, new Vector2(10, 10), new Vector2(20, 20));
        Host.RunFrames(1);
        Assert.Equal("audio filter [cutoff/resonance]", hints.txt_A.text);
        Assert.True(hints.img_B.enabled && hints.img_B.sprite == hints.spr_C);

        Host.SetTouches(1);
        Host.RunFrames(1);
        // A double tap with no fingers down is expected to put image A on sprite E with the
        // hide-equalizer text.
        Host.Tap(new Vector2(10, 10), 2);
        Host.RunFrames(2);
        Assert.True(hints.img_A.sprite == hints.spr_E);
        Assert.Equal("hide graphic equalizer", hints.txt_A.text);
    }

    [Fact]
    public void Level_mark_and_pitch_slider_show_beyond_three_degrees()
    {
        var hints = Hints();
        // Each tuple is the angle on x and z, whether the level mark and pitch slider show, and
        // the slider value. Past 3 degrees either side they show: 356 counts as -4 and 358 as -2.
        // The slider holds the negated signed angle, so 2 gives -2 and 356 gives 4.
        foreach (var (angle, shown, pitch) in new[] { (2f, false, -2f), (4f, true, -4f), (356f, true, 4f), (358f, false, 2f) })
        {
            hints.camera_A.transform.rotation = Quaternion.Euler(angle, 0, angle);
            Host.RunFrames(1);
            Assert.Equal(shown, hints.img_B_suihei.enabled);
            Assert.Equal(shown, Shown("pitch"));
            Assert.Equal(pitch, hints.sldr_suihei.value, 2);
        }
    }
}
