/*
 * Publishes the slider value as DJ_MIX_code.wait_time and shows it in seconds on lbl_A. Start
 * forces the value to 1. Update republishes only when the value differs from the cached level.
 */
using UnityEngine;
using UnityEngine.UI;

public class fnc_slider_A : MonoBehaviour
{

    public Text lbl_A;
    public Slider sli_A;

    float level;

    // Use this for initialization
    void Start()
    {
        sli_A = GetComponent<Slider>();
        sli_A.value = 1;
        level = sli_A.value;
        fnc_get_param();
    }

    // Update is called once per frame
    void Update()
    {
        if (sli_A.value != level)
        {
            fnc_get_param();
        }

    }

    void fnc_get_param()
    {
        level = sli_A.value;

        DJ_MIX_code.wait_time = level;

        // For example, a value of 2.5 shows "mix changer:[2.5 sec]".
        lbl_A.text = "mix changer:[" + level + " sec]";
    }
}
