/*
 * Shows or hides the help text and its back button each time the button on this object is clicked.
 * Start wires the click, finds the two children by name under cvs, then calls chk_disp once;
 * because disp_flg starts at 0, that first call hides the help.
 */
using UnityEngine;
using UnityEngine.UI;

public class fnc_howto_disp : MonoBehaviour
{
    public Canvas cvs;
    public Text txt_howto;
    public Button btn_howto;
    public Button btn_howto_back;
    int disp_flg;

    // Use this for initialization
    void Start()
    {
        btn_howto = GetComponent<Button>();

        btn_howto.onClick.AddListener(() => {
            chk_disp();
        });

        // Only direct children of the canvas are searched, and names must match exactly; otherwise
        // the field keeps its inspector value.
        foreach (Transform n in cvs.transform)
        {

            if (n.name == "lbl_howto")
            {
                txt_howto = n.GetComponent<Text>();
            }

            if (n.name == "btn_howto_back")
            {
                btn_howto_back = n.GetComponent<Button>();
            }
        }

        chk_disp();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void chk_disp()
    {
        // The flag stores the next action: 0 means hide now, 1 means show now.
        if (disp_flg == 0)
        {
            txt_howto.gameObject.SetActive(false);
            btn_howto_back.gameObject.SetActive(false);
            disp_flg = 1;
        }
        else
        {
            txt_howto.gameObject.SetActive(true);
            btn_howto_back.gameObject.SetActive(true);
            disp_flg = 0;
        }

    }

    void disp_howto()
    {

    }
}
