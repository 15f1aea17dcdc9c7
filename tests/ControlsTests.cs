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
    static void Controls(int release_disp = 0)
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
        Controls();
        Assert.False(Shown("sldr_A"));
        Assert.Equal("GUIのオフ", Find<Text>("lbl_A").text);

        Host.Click("btn_A");
        Host.RunFrames(1);
        foreach (var name in new[] { "sldr_A", "sldr_B", "sldr_C", "sldr_D", "sldr_balancer", "sldr_HP", "btn_HP", "btn_howto", "sldr_ctoff", "sldr_reso", "lbl_log_A", "txt_dbl_tap" })
            Assert.True(Shown(name), name);
        Assert.False(Shown("lbl_howto"));
        Assert.Equal("GUIのオン", Find<Text>("lbl_A").text);

        Host.Click("btn_A");
        Host.RunFrames(1);
        Assert.False(Shown("sldr_A"));
    }
}
