/*
 * Uses the slider value as Time.timeScale and shows it on lbl_C. This scales every
 * deltaTime-driven timer, including the wait in fnc_nend_stop.
 */
using UnityEngine;
using UnityEngine.UI;

public class fnc_slider_C : MonoBehaviour {

    public Slider sli_C;
    public Text lbl_C;

    float level;

    // Use this for initialization
    void Start () {
        sli_C = GetComponent<Slider>();
        sli_C.value = 1;
        level = sli_C.value;
        fnc_get_param();
    }
	
	// Update is called once per frame
	void Update () {
	
        if(sli_C.value != level)
        {
            fnc_get_param();
        }
	}

    void fnc_get_param()
    {
        level = sli_C.value;
        // At 0, scaled time stops; at 2, it runs twice as fast.
        Time.timeScale = level;
        lbl_C.text = "speed: [" + level + "]";
    }
}
