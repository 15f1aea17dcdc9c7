/*
 * Tracks a premium period as an expiry date kept in PlayerPrefs under k_NM_U_D, stored as the
 * decimal text of DateTime.ToBinary, with an empty string meaning no premium. Readers
 * (fnc_chk_pre, fnc_pre_TORF, fnc_date_diff, fnc_disp_txt) each decode that text independently.
 * fnc_extend_pre_pub pushes the expiry forward, saves it, asks disp_premium_btns to redraw and
 * plays AC_A. Start must run first, since it finds the "btn_pre" object and publishes the instance
 * through kakin_sys_x.
 */
using UnityEngine;
using UnityEngine.UI;

public class kakin_sys : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it is null for any caller that runs before this component's Start.
    /// </summary>
    public static kakin_sys kakin_sys_x;
    private string k_NM_U_D = "URYO_DATE";
    private string k_NM_U_F = "URYO_FLG";
    private string str_date;
    private disp_premium_btns disp_premium_btns;

    public AudioClip AC_A;
    public AudioSource AS_A;

    /// <summary>
    /// Premium lengths added by fnc_extend_pre: 21 days here and 63 days below.
    /// </summary>
    private System.TimeSpan ts_3w = new System.TimeSpan(21, 0, 0, 0);
    private System.TimeSpan ts_9w = new System.TimeSpan(63, 0, 0, 0);

    GameObject GO_btn_pre;

    void Start()
    {
        GO_btn_pre = GameObject.Find("btn_pre");
        // Needs a GameObject named "btn_pre" carrying disp_premium_btns, which fnc_extend_pre uses
        // to refresh the display.
        this.disp_premium_btns = GO_btn_pre.GetComponent<disp_premium_btns>();

        kakin_sys_x = this;
    }

    void Update()
    {
    }

    int plat_iphone_chk()
    {
        // Yields 1 only when ans_hard returns 1; any other result is mapped to 0.
        int ret;

        ret = platform_chk.platform_chk_x.ans_hard();
        if (ret == 1)
        {
        }
        else
        {
            ret = 0;
        }
        return ret;
    }

    void erase_pre()
    {
        // Writing an empty string rather than deleting the key makes every reader here fall back
        // to its no-premium branch.
        PlayerPrefs.SetString(k_NM_U_D, string.Empty);
        PlayerPrefs.Save();

        Debug.Log("プレ垢の状態は、 " + fnc_chk_pre());
    }

    public System.DateTime fnc_chk_pre()
    {
        // With no stored expiry this returns the current time, so callers cannot tell "no premium"
        // from "expires now"; fnc_pre_TORF makes that distinction.
        string tmp_getstr = PlayerPrefs.GetString(k_NM_U_D, string.Empty);

        if (tmp_getstr == string.Empty)
        {
            Debug.Log("fnc_chk_pre 中身は  " + tmp_getstr);
            return System.DateTime.Now;
        }

        return System.DateTime.FromBinary(System.Convert.ToInt64(tmp_getstr));
    }

    public int fnc_pre_TORF()
    {
        string tmp_getstr = PlayerPrefs.GetString(k_NM_U_D, string.Empty);

        if (tmp_getstr == string.Empty)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }

    public string fnc_date_diff()
    {
        // DateTimeを元に戻す処理
        string tmp_getstr = PlayerPrefs.GetString(k_NM_U_D, string.Empty);
        System.DateTime dt_B;

        if (tmp_getstr == string.Empty)
        {
            dt_B = System.DateTime.Now;
        }
        else
        {
            dt_B = System.DateTime.FromBinary(System.Convert.ToInt64(tmp_getstr));
        }

        System.DateTime dt_A = System.DateTime.Now;

        // Positive while the expiry is ahead and negative once it has passed.
        System.TimeSpan ts_B = dt_B - dt_A;

        // For example, 2.6 days left becomes "3", and an expiry 1.2 days ago becomes "-1".
        int remain_days = Mathf.RoundToInt((float)ts_B.TotalDays);
        Debug.Log("残りintに変換" + remain_days);

        return remain_days.ToString();
    }

    private void fnc_extend_pre(int pre_whitch_flg)
    {
        Debug.Log("課金処理 実行 フラグ" + pre_whitch_flg);

        System.DateTime dt_B;
        string tmp_getstr = PlayerPrefs.GetString(k_NM_U_D, string.Empty);
        if (tmp_getstr == string.Empty)
        {
            dt_B = System.DateTime.Now;
        }
        else
        {
            dt_B = System.DateTime.FromBinary(System.Convert.ToInt64(tmp_getstr));
        }

        System.DateTime dt_A = System.DateTime.Now;

        // Chooses the base date for the extension: the stored expiry while it is still ahead,
        // otherwise now, so lapsed days are not counted.
        System.TimeSpan ts_B = dt_B - dt_A;
        if (ts_B.TotalDays > 365)
        {
            // Over 365 days is only logged; the extension below still goes ahead.
            Debug.Log("残り" + ts_B.TotalDays + "日です。差が大きすぎます。");
        }
        else if (ts_B.TotalDays < 0)
        {
            Debug.Log(" " + ts_B.TotalDays + " プレミアム期限切れ  です ");
            dt_B = System.DateTime.Now;
        }
        else
        {
            Debug.Log("残り" + ts_B.TotalDays + "日です。正常なセーブデータです");
        }

        Debug.Log(" 課金前の年月日 = : " + dt_B);

        // Only flag 1 adds 63 days; any other value adds 21. For example, an expiry 5 days ahead
        // with flag 1 ends 68 days ahead.
        if (pre_whitch_flg == 1)
        {
            dt_B += ts_9w;
            Debug.Log("9wの課金処理を実行");
        }
        else
        {
            dt_B += ts_3w;
            Debug.Log("3wの課金処理を実行");
        }

        Debug.Log(" 課金後の終了年月日 = : " + dt_B);

        // Save persists the new expiry before the display is refreshed from it.
        PlayerPrefs.SetString(k_NM_U_D, dt_B.ToBinary().ToString());
        PlayerPrefs.Save();
        this.disp_premium_btns.fnc_disp_pre_status();

        AS_A.clip = AC_A;
        AS_A.Play();
    }

    public void fnc_extend_pre_pub(int flg)
    {
        fnc_extend_pre(flg);
    }

    public string get_time_now()
    {
        Debug.Log("get_time_now 現在時刻 : " + System.DateTime.Now);

        string returnstr = string.Empty;

        // Builds yyyyMMddHHmm by zero-padding single digits, so month 7 becomes "07" and minute 5
        // becomes "05". Each part reads DateTime.Now separately.
        string time_y, time_M, time_d, time_h, time_m;

        time_y = System.DateTime.Now.Year.ToString();

        time_M = System.DateTime.Now.Month.ToString();
        if (time_M.Length == 1)
        {
            time_M = "0" + time_M;
        }

        time_d = System.DateTime.Now.Day.ToString();
        if (time_d.Length == 1)
        {
            time_d = "0" + time_d;
        }

        time_h = System.DateTime.Now.Hour.ToString();
        if (time_h.Length == 1)
        {
            time_h = "0" + time_h;
        }

        time_m = System.DateTime.Now.Minute.ToString();
        if (time_m.Length == 1)
        {
            time_m = "0" + time_m;
        }

        returnstr = time_y + time_M + time_d + time_h + time_m;

        return returnstr;
    }

    public string fnc_disp_txt()
    {
        string tmp_getstr = PlayerPrefs.GetString(k_NM_U_D, string.Empty);
        if (tmp_getstr == string.Empty)
        {
            return string.Empty;
        }

        // Returns the expiry date only, formatted yyyy/MM/dd, or empty when no premium is stored.
        return System.DateTime.FromBinary(System.Convert.ToInt64(tmp_getstr)).ToString("yyyy/MM/dd");
    }

    private void kakikata_memo()
    {
        System.TimeSpan ts_B = new System.TimeSpan(12, 34, 56);
        System.TimeSpan ts_C = new System.TimeSpan(12, 34, 56, 78);

        System.DateTime dt_D = System.DateTime.Now + ts_C;

        Debug.Log("ts_B + : " + dt_D);

        System.DateTime dtBirth = System.DateTime.Now;
        dtBirth = dtBirth.AddHours(8);
        Debug.Log("dtBirth + 8 : " + dtBirth);

        dtBirth = System.DateTime.Now;
        dtBirth = dtBirth.AddHours(-4);
        Debug.Log("dtBirth - 4 : " + dtBirth);

        dtBirth = dtBirth.AddHours(4);
        Debug.Log("dtBirth + 4 : " + dtBirth);

        System.DateTime dt_OutPut = System.DateTime.Now;
        // Round-trips the current time through the "key" preference with ToBinary and FromBinary,
        // the same encoding used for the expiry.
        PlayerPrefs.SetString("key", dt_OutPut.ToBinary().ToString());

        // ロード時のコード
        // バイナリ文字列をDateTime型に変えればOK
        string sDateTimeBinaryW = PlayerPrefs.GetString("key");
        System.DateTime dt_LoadTime = System.DateTime.FromBinary(System.Convert.ToInt64(sDateTimeBinaryW));

        Debug.Log(" loaded_dttm = : " + dt_LoadTime);

        // Overwrites the stored expiry with str_date.
        PlayerPrefs.SetString(this.k_NM_U_D, this.str_date);
        PlayerPrefs.Save();
    }
}
