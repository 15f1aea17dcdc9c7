/*
 * Detects double taps in two ways. Each frame it scans the active touches, and for any touch with
 * a tap count above one it writes a message into the shared static text of fnc_txt_disp_A and logs
 * it. Separately, UI pointer clicks that reach this object log their click count when it is above
 * one.
 */
using UnityEngine;
using System.Collections; //IEnumerator的に必要
//タッチによるイベント取得に使用
//Touchクラスの情報を持たせたオブジェクトがタッチされいるならイベント発生
using UnityEngine.EventSystems;
using UnityEngine.UI;

//---------------------------------------------------
public class dbl_click : MonoBehaviour, IPointerClickHandler
{

    //--------------------------------------------------------
    void Start()
    {
    }

    //--------------------------------------------------------
    void Update()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch t_A in Input.touches)
            {
                if (t_A.tapCount > 1)
                {
                    fnc_txt_disp_A.g_txt = "ダブルタップきたー";
                    Debug.Log("" + fnc_txt_disp_A.g_txt);
                }
            }
        }
    }

    //--------------------------------------------------------
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.clickCount > 1)
        {
            Debug.Log(eventData.clickCount);
        }
    }
}
