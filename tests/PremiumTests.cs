/*
 * Exercises kakin_sys, a premium period kept in PlayerPrefs, together with the buttons and status
 * screen around it. Premium builds the button, the screen and the shop, then runs one frame. The
 * tests buy periods through fnc_extend_pre_pub and read the end back as days left, a date text, a
 * flag and a DateTime. Host.Reset with the same prefs path between builds acts as the next launch,
 * so only what reached the file survives. The ad, store and share tests capture standard error or
 * standard output through Scene.Log and match the line written.
 */
using System;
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
        // Flag 1 buys 63 days. After the reset only the prefs file holds the period, so the new
        // shop must report premium with 63 days left.
        Premium().fnc_extend_pre_pub(1);
        Host.Reset(prefs);
        var shop = Premium();
        Assert.Equal(1, shop.fnc_pre_TORF());
        Assert.Equal("63", shop.fnc_date_diff());
    }

    [Fact]
    public void The_premium_button_opens_the_status_and_the_exit_button_closes_it()
    {
        var shop = Premium();
        var exit = Make<Button>("btn_exit", Find<disp_premium_btns>("btn_pre").btn_pre_gamen.transform)
            .gameObject.AddComponent<btn_hide_pre>();
        (exit.AS_A, exit.AC_A) = (exit.gameObject.AddComponent<AudioSource>(), Clip(1));
        Assert.False(Shown("btn_pre_gamen"));
        Host.Click("btn_pre");
        Host.RunFrames(1);
        Assert.Equal(" for good sleep. ", Find<Text>("lbl_pre_status").text);
        // The exit sound and the hidden screen are checked with no frame run, so both must happen
        // within the click itself.
        Host.Click("btn_exit");
        Assert.True(exit.AS_A.isPlaying);
        Assert.False(Shown("btn_pre_gamen"));
        // After a purchase, opening the screen again is expected to show the premium text instead
        // of the unpaid line.
        shop.fnc_extend_pre_pub(0);
        Host.Click("btn_pre");
        Assert.StartsWith("you are premium user", Find<Text>("lbl_pre_status").text);
    }

    [Fact]
    public void A_purchase_adds_63_days_for_flag_1_else_21_from_the_end_date_or_from_now_when_expired()
    {
        var shop = Premium();
        // Worked through: flag 0 gives 21 days from now; flag 1 adds 63 to that end, making 84;
        // flag 2 counts like 0 and adds 21, making 105.
        shop.fnc_extend_pre_pub(0);
        Assert.Equal("21", shop.fnc_date_diff());
        shop.fnc_extend_pre_pub(1);
        Assert.Equal("84", shop.fnc_date_diff());
        shop.fnc_extend_pre_pub(2);
        Assert.Equal("105", shop.fnc_date_diff());
        // The end date is stored under URYO_DATE as DateTime.ToBinary text. Set 10 days in the
        // past, a flag 1 purchase counts its 63 days from now rather than from the lapsed end.
        PlayerPrefs.SetString("URYO_DATE", DateTime.Now.AddDays(-10).ToBinary().ToString());
        shop.fnc_extend_pre_pub(1);
        Assert.Equal("63", shop.fnc_date_diff());
    }

    [Fact]
    public void The_reads_give_nothing_and_now_before_a_purchase_and_the_end_date_after()
    {
        // The current time is taken before and after the reads, so any read of "now" passes if it
        // falls between them. get_time_now may match either minute if the clock rolls over in
        // between.
        var (shop, before) = (Premium(), DateTime.Now);
        Assert.Equal("", shop.fnc_disp_txt());
        Assert.Equal(0, shop.fnc_pre_TORF());
        Assert.InRange(shop.fnc_chk_pre(), before, DateTime.Now);
        Assert.Contains(shop.get_time_now(), new[] { before.ToString("yyyyMMddHHmm"), DateTime.Now.ToString("yyyyMMddHHmm") });
        shop.fnc_extend_pre_pub(0);
        var end = shop.fnc_chk_pre();
        Assert.InRange(end, before.AddDays(21), DateTime.Now.AddDays(21));
        Assert.Equal(end.ToString("yyyy/MM/dd"), shop.fnc_disp_txt());
        Assert.Equal(1, shop.fnc_pre_TORF());
    }

    [Fact]
    public void The_nend_banner_stays_while_unpaid_and_is_hidden_at_the_next_check_after_a_purchase()
    {
        var shop = Premium();
        // While unpaid, the banner stays unpaused and visible through the first wait. After a
        // purchase it must be both paused and hidden within the next 30*60 frames.
        var banner = Make<NendUnityPlugin.AD.NendAdBanner>("nend_nend");
        banner.gameObject.AddComponent<fnc_nend_stop>();
        Host.RunFrames(31 * 60);
        Assert.False(banner.paused || banner.hidden);
        shop.fnc_extend_pre_pub(0);
        Host.RunFrames(30 * 60);
        Assert.True(banner.paused && banner.hidden);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "1111111111")]
    [InlineData(RuntimePlatform.IPhonePlayer, "0000000000")]
    public void The_ad_call_requests_the_platforms_banner(RuntimePlatform platform, string id)
    {
        Host.SetPlatform(platform);
        Make<admob_add>("admob_test").gameObject.AddComponent<ad_call_test>();
        // The request line is expected on standard error during the first frame, with the id
        // chosen by platform.
        Assert.Contains("ad request: banner ca-app-pub-0000000000000000/" + id + " at Bottom",
            Log(() => Host.RunFrames(1)));
    }

    [Fact]
    public void The_review_button_opens_the_store_page()
    {
        Make<Button>("btn_revw").gameObject.AddComponent<btn_revw>();
        Host.RunFrames(1);
        // Application.OpenURL prints "OpenURL " and the address to standard output, hence printed:
        // true.
        Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=com.lorreto.underwater",
            Log(() => Host.Click("btn_revw"), printed: true).Trim());
    }

    [Fact]
    public void The_share_buttons_open_the_tweet_and_LINE_addresses_with_the_text_escaped()
    {
        Make<Button>("btn_tw").gameObject.AddComponent<btn_tw>();
        // tw_mode 1 on the second button selects the other share address.
        Make<Button>("btn_line").gameObject.AddComponent<btn_tw>().tw_mode = 1;
        Host.RunFrames(1);
        foreach (var (name, prefix) in new[] { ("btn_tw", "OpenURL http://twitter.com/intent/tweet?text="),
                                               ("btn_line", "OpenURL http://line.naver.jp/R/msg/text/?") })
        {
            var url = Log(() => Host.Click(name), printed: true).Trim();
            Assert.StartsWith(prefix, url);
            var text = url.Substring(prefix.Length);
            // The escaped text must carry no raw space. UrlDecode reverses the escaping, and the
            // decoded text is expected to begin with the app's share line.
            Assert.DoesNotContain(" ", text);
            Assert.StartsWith("deep sea in my hand -1リットルの海-", System.Web.HttpUtility.UrlDecode(text));
        }
    }
}
