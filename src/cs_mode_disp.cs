using UnityEngine;
using UnityEngine.UI;

public class cs_mode_disp : MonoBehaviour
{
    private Text txt_B;

    // Use this for initialization
    void Start()
    {
        txt_B = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshes buff_txt every frame before showing it. This object needs a Text component, or
        // Start leaves txt_B null.
        DJ_MIX_code.fnc_moji_chg_A();

        Debug.Log(" new mode name is " + DJ_MIX_code.buff_txt);

        txt_B.text = "filter_mode :" + DJ_MIX_code.buff_txt;
    }

    public void fnc_mode_word_get()
    {

    }
}
