/*
 * Chooses the track: the slider value becomes DJ_MIX_code.track_NO, which fnc_disp_EQ reads, and
 * the label shows the matching name.
 */
using UnityEngine;
using UnityEngine.UI;

public class fnc_slider_D : MonoBehaviour {

    public Slider sli_D;
    public Text lbl_D;

    float level;
    // Use this for initialization

    string[] buff_txt = new string[3] { "\"midnight high\"", "\"deep inside\"", "\"underwater\"" };

    void Start () {
        sli_D = GetComponent<Slider>();
        // Starts on track 0, the first of the three names.
        sli_D.value = 0;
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

        DJ_MIX_code.track_NO = (int)level;

        // The index must stay within 0 to 2; a slider value of 3 would throw
        // IndexOutOfRangeException.
        lbl_D.text = "track:[" + buff_txt[(int)level] + "]";

        Debug.Log(lbl_D.text);
    }
}
