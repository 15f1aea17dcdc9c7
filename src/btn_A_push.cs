/*
 * Toggles a canvas's control set between hidden and shown each time the attached button is
 * pressed. Start binds references to the canvas's direct children by name, registers the click
 * listener and makes one toggle call, so with the static flag at 0 the scene opens with the
 * controls hidden. The static disp_flg records which branch runs next and is shared by every
 * instance. The public release_disp value set in the inspector decides whether the shown state
 * also includes the B slider, the log labels and the double-tap label.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_A_push : MonoBehaviour {

	/// <summary>
	/// Only a value of 0 enables the extra controls and the status text in the show branch; any
	/// other value leaves them hidden.
	/// </summary>
	public int release_disp;

    /// <summary>
    /// 0 means the next call hides the controls and 1 means it shows them. Being static, it keeps
    /// its value across instances and scene reloads, so Start's toggle starts from whatever state
    /// was left.
    /// </summary>
    public static int disp_flg = 0;                 // 0
    public Canvas cvs;
    public Slider sli_A;
    public Slider sli_B;
    public Slider sli_C;
    public Slider sli_D;
    public Slider sldr_balancer;
    public Slider sldr_HP;
    public Button btn_HP;
    public Button btn_howto;
    public Button btn_howto_back;
    public Button btn_pre;
    public Button btn_pre_gamen;
    public Text txt_howto;
    public Slider sldr_ctoff;
    public Slider sldr_reso;

    private Button btn_A;
    private Text lbl_A;
    private Text lbl_B;
    private Text lbl_C;
    private Text lbl_D;
    private Text lbl_dbl_tap;
    private Text lbl_log_A;
    private Text lbl_log_B;
    private Text lbl_log_C;
    private Text lbl_log_D;
    private platform_chk pla_chk;
    private GameObject tch_mngr;

    /// <summary>
    /// Result of the platform check, used only for the switch and the log line.
    /// </summary>
    private int i_chk;

    // Use this for initialization
    void Start () {
        btn_A = GetComponent<Button>();
        // Clicks and the call at the end of Start both go through the same toggle.
        btn_A.onClick.AddListener(() => {
            fnc_btn_push_A();
        });

        // Iterating a Transform visits only its direct children, so controls nested deeper keep
        // the reference set in the inspector; a matching name overwrites the inspector value.
        foreach (Transform childs in cvs.transform)
        {
            if(childs.name=="lbl_A"){
                lbl_A=childs.gameObject.GetComponent<Text>();
            }
            if(childs.name=="lbl_B"){
                lbl_B=childs.gameObject.GetComponent<Text>();
            }
            if(childs.name=="lbl_C"){
                lbl_C=childs.gameObject.GetComponent<Text>();
            }
            if(childs.name=="lbl_D"){
                lbl_D=childs.gameObject.GetComponent<Text>();
            }
            if(childs.name=="txt_dbl_tap"){
                lbl_dbl_tap=childs.gameObject.GetComponent<Text>();
            }

            if(childs.name=="sldr_A"){
                sli_A=childs.GetComponent<Slider>();
            }
            if(childs.name=="sldr_B"){
                sli_B=childs.GetComponent<Slider>();
            }
            if(childs.name=="sldr_C"){
                sli_C=childs.GetComponent<Slider>();
            }
            if(childs.name=="sldr_D"){
                sli_D=childs.GetComponent<Slider>();
            }
            if(childs.name=="sldr_balancer"){
                sldr_balancer=childs.GetComponent<Slider>();
            }

            if(childs.name=="sldr_HP"){
                sldr_HP=childs.GetComponent<Slider>();
            }
            if(childs.name=="btn_HP"){
                btn_HP=childs.GetComponent<Button>();
            }

            if(childs.name=="btn_howto"){
                btn_howto=childs.GetComponent<Button>();
            }
            if(childs.name=="btn_howto_back"){
                btn_howto_back=childs.GetComponent<Button>();
            }

            if(childs.name=="btn_pre"){
                btn_pre=childs.GetComponent<Button>();
            }
            if(childs.name=="btn_pre_gamen"){
                btn_pre_gamen=childs.GetComponent<Button>();
            }

            if(childs.name=="lbl_log_A"){
                lbl_log_A=childs.gameObject.GetComponent<Text>();
            }
            if(childs.name=="lbl_log_B"){
                lbl_log_B=childs.gameObject.GetComponent<Text>();
            }
            if(childs.name=="lbl_log_C"){
                lbl_log_C=childs.gameObject.GetComponent<Text>();
            }
            if(childs.name=="lbl_log_D"){
                lbl_log_D=childs.gameObject.GetComponent<Text>();
            }
            if(childs.name=="lbl_howto"){
                txt_howto=childs.GetComponent<Text>();
            }
            if(childs.name=="sldr_ctoff"){
                sldr_ctoff=childs.GetComponent<Slider>();
            }
            if(childs.name=="sldr_reso"){
                sldr_reso=childs.GetComponent<Slider>();
            }
        }

        // FindWithTag returns null if no active object has the tchmngr tag.
        tch_mngr = GameObject.FindWithTag("tchmngr");
        TouchManager.test_i = false;

        // Every referenced control must be bound by now, because the toggle dereferences each one
        // without a null check.
        fnc_btn_push_A();
    }

    public void fnc_btn_push_A(){

        if (disp_flg == 0 ){

            // Hides the whole set, including the how-to text, the back button and btn_pre_gamen,
            // which the show branch never turns back on.
            fnc_txt_disp_A.g_txt = "GUIのオフ";
            sli_A.gameObject.SetActive(false);
            sli_B.gameObject.SetActive(false);
            sli_C.gameObject.SetActive(false);
            sli_D.gameObject.SetActive(false);
            sldr_balancer.gameObject.SetActive(false);
            lbl_dbl_tap.gameObject.SetActive(false);
            lbl_log_A.gameObject.SetActive(false);
            lbl_log_B.gameObject.SetActive(false);
            lbl_log_C.gameObject.SetActive(false);
            btn_HP.gameObject.SetActive(false);
            sldr_HP.gameObject.SetActive(false);
            btn_howto.gameObject.SetActive(false);
            txt_howto.gameObject.SetActive(false);
            btn_howto_back.gameObject.SetActive(false);

            btn_pre.gameObject.SetActive(false);
            btn_pre_gamen.gameObject.SetActive(false);

            sldr_ctoff.gameObject.SetActive(false);
            sldr_reso.gameObject.SetActive(false);
            
            disp_flg = 1;

        }
        else{

            // Shows the base set; sli_B and the log and double-tap labels are left to the
            // release_disp check below.
            sli_A.gameObject.SetActive(true);
            sli_C.gameObject.SetActive(true);
            sli_D.gameObject.SetActive(true);
            sldr_balancer.gameObject.SetActive(true);
            btn_HP.gameObject.SetActive(true);
            sldr_HP.gameObject.SetActive(true);
            btn_howto.gameObject.SetActive(true);


            // A result of 0 or 1 shows btn_pre, and any other value hides it.
            i_chk=platform_chk.platform_chk_x.ans_hard();
            
            switch( i_chk  ){

                case 0:
                btn_pre.gameObject.SetActive(true);
                break;
                
                case 1:
                btn_pre.gameObject.SetActive(true);
                break;


                default:
                btn_pre.gameObject.SetActive(false);
                break;

            }
            Debug.Log("i_chk" + i_chk);

            sldr_ctoff.gameObject.SetActive(true);
            sldr_reso.gameObject.SetActive(true);

			// With release_disp 0 a show also assigns the status text; otherwise the text keeps
			// the value set by the last hide.
			if (release_disp==0){

            	fnc_txt_disp_A.g_txt = "GUIのオン";
            	sli_B.gameObject.SetActive(true);
            	lbl_log_A.gameObject.SetActive(true);
            	lbl_log_B.gameObject.SetActive(true);
            	lbl_log_C.gameObject.SetActive(true);
            	lbl_dbl_tap.gameObject.SetActive(true);
			}

            disp_flg = 0;
        }
    }
}
