/*
 * Registers a click listener on the attached button that logs one message and then calls
 * fnc_btn_push_B, which itself only logs a second message.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_B_push : MonoBehaviour {

    public Canvas cvs;
    public Slider sli_A;
    public Slider sli_B;

    private Text lbl_A;
    private Text lbl_B;
    private int disp_flg;
       
    // Use this for initialization
    void Start () {
        Button btn_B = GetComponent<Button>();

        btn_B.onClick.AddListener(() => {
            Debug.Log("ボタンクリックされました。");
            fnc_btn_push_B();
        });
    }
    
    // Update is called once per frame
    void Update () {
        
    }

    public void fnc_btn_push_B(){

        Debug.Log("Bテスト");

    }
}
