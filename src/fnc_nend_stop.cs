/*
 * Every 30 seconds of scaled time, checks kakin_sys_x.fnc_pre_TORF(). When it returns 1, this
 * script pauses and hides the banner on the nend_nend object and sets pre_flg, which stops all
 * further checks.
 */
using UnityEngine;
using static kakin_sys;

public class fnc_nend_stop : MonoBehaviour {

    float tmr_A;
    float wait_time = 30;
    int pre_flg;


    NendUnityPlugin.AD.NendAdBanner nnd_bnnr;

    GameObject nend_nend;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (pre_flg == 1)
        {
            
        }
        else if(tmr_A > wait_time)
        {
            chk_A();
            tmr_A = 0.0f;
           
        }
        else
        {
            // Time.deltaTime follows Time.timeScale, which fnc_slider_C sets, so at speed 2 the
            // 30-second wait takes about 15 real seconds.
            tmr_A += Time.deltaTime;
        }

	}

    void chk_A()
    {
        

        int chk_rtn = kakin_sys_x.fnc_pre_TORF();

        if (chk_rtn == 1)
        {
            hide_nend_add();
        }
        else
        {
       
        }
    }

    void hide_nend_add()
    {
       

        // Looked up by name only when hiding, so an object named exactly nend_nend must exist at
        // that moment.
        nend_nend = GameObject.Find("nend_nend");
        nnd_bnnr = nend_nend.GetComponent<NendUnityPlugin.AD.NendAdBanner>();


        nnd_bnnr.Pause();

        nnd_bnnr.Hide();

        pre_flg = 1;
    }
}
