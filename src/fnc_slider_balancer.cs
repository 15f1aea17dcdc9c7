/*
 * Exposes the slider value as the static PS_flg_auto_barance for other scripts to read, and labels
 * it on or off. It starts at 1 and refreshes only when the value changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class fnc_slider_balancer : MonoBehaviour {

    public Slider sli_D;
    public Text lbl_C;
    public static int PS_flg_auto_barance;

    float level;

    // Use this for initialization
    void Start () {
        sli_D = GetComponent<Slider>();
        sli_D.value = 1;
        level = sli_D.value;
        fnc_get_param();
    }
	
	// Update is called once per frame
	void Update () {

        if (sli_D.value != level)
        {
            fnc_get_param();
        }
	}

    void fnc_get_param()
    {
        level = sli_D.value;

        // The int cast truncates, so 0.5 gives a flag of 0.
        PS_flg_auto_barance = (int)level;

  
        // The label tests the float, not the truncated flag, so only an exact 0 reads as off.
        if(level == 0.0f)
        {
            lbl_C.text = "auto horizontal : off";
        }
        else
        {
            lbl_C.text = "auto horizontal : on ";
        }
      
    }
}
