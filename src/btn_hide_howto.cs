/*
 * Forwards the attached button's clicks as a chk_disp message to the object named btn_howto, which
 * is located once in Start; GameObject.Find returns only active objects, so that object must be
 * active at that point.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_hide_howto : MonoBehaviour {

    public Button btn_howto;
    public GameObject cls_A; 
    
    void Start () {
        btn_howto = GetComponent<Button>();
        btn_howto.onClick.AddListener(() => {
            hide_exec();
        });
        cls_A = GameObject.Find("btn_howto");		//存在しないEditer上で設定したい場合はコレ.Editer上でドラッグ＆ドロップしたい場合は public GameObject cls_A;
    }
    
    // Update is called once per frame
    void Update () {

    }

    void hide_exec(){
        cls_A.SendMessage("chk_disp");
    }
}
