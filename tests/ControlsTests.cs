using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlsTests : Scene
{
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
        var toggle = Make<Button>("btn_A").gameObject.AddComponent<btn_A_push>();
        toggle.cvs = canvas;
        toggle.release_disp = release_disp;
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
        foreach (var name in new[] { "sldr_A", "sldr_B", "sldr_C", "sldr_D", "sldr_balancer", "sldr_HP", "btn_HP", "btn_howto", "sldr_ctoff", "sldr_reso", "lbl_log_A", "txt_dbl_tap" })
            Assert.True(Shown(name), name);
        Assert.False(Shown("lbl_howto"));
        Assert.True(Shown("btn_pre"));
        Assert.Equal("GUIのオン", Find<Text>("lbl_A").text);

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
        foreach (var (platform, shown) in new[] { (RuntimePlatform.IPhonePlayer, true), (RuntimePlatform.WindowsPlayer, false) })
        {
            Host.Reset(prefs);
            btn_A_push.disp_flg = 0;
            Host.SetPlatform(platform);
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
        Assert.False(Shown("lbl_howto"));

        Host.Click("btn_howto");
        Host.RunFrames(1);
        Assert.True(Shown("lbl_howto"));
        Assert.True(Shown("btn_howto_back"));

        Host.Click("btn_howto_back");
        Host.RunFrames(1);
        Assert.False(Shown("lbl_howto"));
        Assert.False(Shown("btn_howto_back"));
    }

    [Fact]
    public void Equalizer_starts_hidden_and_each_double_tap_flips_it()
    {
        var eq = Make<fnc_EQ_disp_hide>("EQ");
        GameObject Bar(string name) => Make<Transform>(name).gameObject;
        (eq.EQ_A, eq.EQ_B, eq.EQ_C, eq.EQ_D) = (Bar("EQ_A"), Bar("EQ_B"), Bar("EQ_C"), Bar("EQ_D"));
        (eq.EQ_E, eq.EQ_F, eq.EQ_G, eq.EQ_H, eq.EQ_ball) = (Bar("EQ_E"), Bar("EQ_F"), Bar("EQ_G"), Bar("EQ_H"), Bar("EQ_ball"));
        Make<DigitalRubyShared.DemoScript>("DemoScript");
        Host.RunFrames(1);
        Assert.False(Shown("EQ_A"));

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
        var volumes = new System.Collections.Generic.Dictionary<string, float> { ["vol_A_A"] = -10, ["vol_B_A"] = -20, ["vol_C_A"] = -30 };
        var eq = Make<fnc_disp_EQ>("EQ");
        eq.mxr_A = new UnityEngine.Audio.AudioMixer("mixer", volumes);
        Slider Bar(string name) { var s = Make<Slider>(name); s.maxValue = 100; return s; }
        (eq.sli_a, eq.sli_b, eq.sli_c, eq.sli_d, eq.sli_e) = (Bar("sli_a"), Bar("sli_b"), Bar("sli_c"), Bar("sli_d"), Bar("sli_e"));
        (eq.sli_f, eq.sli_g, eq.sli_h, eq.sli_vol_L, eq.sli_vol_R) = (Bar("sli_f"), Bar("sli_g"), Bar("sli_h"), Bar("L"), Bar("R"));
        btn_A_push.disp_flg = 1;
        Host.RunFrames(1);
        Assert.False(Shown("sli_a"));

        btn_A_push.disp_flg = 0;
        foreach (var (track, value) in new[] { (0, 70f), (1, 60f), (2, 50f) })
        {
            DJ_MIX_code.track_NO = track;
            Host.RunFrames(1);
            Assert.Equal(value, eq.sli_a.value);
        }
        Assert.True(Shown("sli_h"));
    }
}
