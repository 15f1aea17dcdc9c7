/*
 * Toggles the premium screen button from a button on the same object, and fills a status label
 * from the purchase state held by kakin_sys. Start binds the click listener, finds the
 * btn_pre_gamen child under the canvas, and calls chk_disp once, which hides that button. After
 * that, each click flips the button between hidden and shown, and showing it also refreshes the
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
using static platform_chk;
using static kakin_sys;

//-------------------------------------------------------
// 課金ボタン制御スクリプト
//-------------------------------------------------------
public class disp_premium_btns : MonoBehaviour
{

    //C#スクリプトをアタッチするキャンバスのインスペクターで設定。親キャンバスをアタッチするとよい。
    public Canvas cvs;
    public Button btn_pre;
    public Button btn_pre_gamen;
    public Text lbl_pre_status;

    private int disp_flg;
    private string buff_date;
    private string buff_str = string.Empty;

    //-------------------------------------------
    void Start()
    {
        // GetComponent replaces whatever button the inspector assigned, so this script must sit on
        // the button it listens to.
        btn_pre = GetComponent<Button>();   //[btn_pre]のボタン状態を取得.
        btn_pre.onClick.AddListener(() =>   //ボタンイベント登録(IntelliSense補完あり)
        {
            chk_disp(); //disp_flgのチェック。1なら画像などを非表示。 0なら表示。
        });

        // Only direct children of the canvas are searched; if none is named btn_pre_gamen, the
        // inspector value is kept.
        foreach (Transform childTransform in cvs.transform)
        {
            if (childTransform.name == "btn_pre_gamen")
            {
                btn_pre_gamen = childTransform.GetComponent<Button>();
            }
        }
        chk_disp(); //disp_flgのチェック。1なら画像などを非表示。 0なら表示。
    }

    //-------------------------------------------
    void Update()
    {

    }

    //-------------------------------------------
    void chk_disp() //disp_flgのチェック。1なら画像などを非表示。 0なら表示。
    {


        // disp_flg starts at 0, so the first call, from Start, hides the button, and later calls
        // alternate.
        if (disp_flg == 0)
        {
            btn_pre_gamen.gameObject.SetActive(false);
            disp_flg = 1;
        }
        else
        {
            btn_pre_gamen.gameObject.SetActive(true);
            disp_flg = 0;
            fnc_disp_pre_status();
        }
    }

    //-------------------------------------------
    void fnc_disp_and_hide()
    {
        int i_soft = platform_chk_x.ans_hard();    //0 or 1 or 2

        if( i_soft == 0 ) //クリックで終了ボタン
        {

        }
        else if( i_soft == 1 )    //ホームボタン
        {

        }

    }

    //---------------------------------------------
    public void fnc_disp_pre_status()
    {
        buff_str = string.Empty;
        buff_date = kakin_sys.kakin_sys_x.fnc_disp_txt();

        Debug.Log("プレアカの最終日は " + buff_date );

        // An empty end date from kakin_sys is treated as no premium period and gets only the short
        // tagline.
        if( buff_date == string.Empty )
        {
            buff_str += " for good sleep. ";
        }
        else
        {
            buff_str += "you are premium user. \n";
            buff_str += "until " + buff_date;
            // Example: end date D with 12 days left gives "you are premium user." and then "until
            // D (12 days)" on a second line.
            buff_str += " (" + kakin_sys.kakin_sys_x.fnc_date_diff() + " days)";
        }



        lbl_pre_status.text = buff_str;

    }

}
