/*
 * Turns the slider value into DJ_MIX_code.filter_mode and labels it with one of four names, for 0
 * to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class fnc_slider_B : MonoBehaviour {

    public Slider sli_B;
    public Text lbl_B;


    int level;

    // Use this for initialization
    void Start () {
        sli_B = GetComponent<Slider>();
        sli_B.value = 1;
        // The value is truncated to int, so 2.7 becomes mode 2. Update compares the float with
        // this int, so a fractional value differs every frame and is reprocessed each frame.
        level = (int)sli_B.value;
        fnc_get_param();
	}
	
	// Update is called once per frame
	void Update () {

        if (sli_B.value != level)
        {
            fnc_get_param();
        }
	}

    void fnc_get_param()
    {
        level = (int)sli_B.value;

        DJ_MIX_code.filter_mode = level;

        // A mode outside 0 to 3 leaves DJ_MIX_code.buff_txt unchanged, so the label repeats
        // whatever text it last held.
        if (DJ_MIX_code.filter_mode == 0)
        {

            DJ_MIX_code.buff_txt = "manual";
        }
        else if (DJ_MIX_code.filter_mode == 1)
        {
            DJ_MIX_code.buff_txt = "random";
        }
        else if (DJ_MIX_code.filter_mode == 2)
        {
            DJ_MIX_code.buff_txt = "blight";
        }
        else if (DJ_MIX_code.filter_mode == 3)
        {
            DJ_MIX_code.buff_txt = "dark";
        }

        lbl_B.text = DJ_MIX_code.buff_txt;

    }
}
