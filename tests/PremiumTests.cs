using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PremiumTests : Scene
{
    /// <summary>kakin_sys with the premium button and screen that it refreshes.</summary>
    static kakin_sys Premium()
    {
        var canvas = Canvas("btn_pre", "btn_pre_gamen", "lbl_pre_status");
        var buttons = GameObject.Find("btn_pre").AddComponent<disp_premium_btns>();
        (buttons.cvs, buttons.lbl_pre_status) = (canvas, Find<Text>("lbl_pre_status"));
        var shop = Make<kakin_sys>("kakin_sys");
        (shop.AS_A, shop.AC_A) = (shop.gameObject.AddComponent<AudioSource>(), Clip(1));
        Host.RunFrames(1);
        return shop;
    }

    [Fact]
    public void A_bought_period_is_kept_at_the_next_launch()
    {
        Premium().fnc_extend_pre_pub(1);
        Host.Reset(prefs);
        var shop = Premium();
        Assert.Equal(1, shop.fnc_pre_TORF());
        Assert.Equal("63", shop.fnc_date_diff());
    }
}
