/*
 * Adds a click listener to this object's Button in Start; each click opens one fixed store page
 * address through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class btn_revw : MonoBehaviour
{
    public Button btn_ob_tw;
    // Use this for initialization
    void Start()
    {
        //ボタンを取得
        btn_ob_tw = GetComponent<Button>();
        btn_ob_tw.onClick.AddListener(() =>
            {
                fnc_revw_exec();
            });


    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The address is hard-coded here and does not depend on the platform the app runs on.
    /// </summary>
    void fnc_revw_exec()
    {
        string stURL = string.Empty;

        Debug.Log("Unity ANDROID");

        stURL = "https://play.google.com/store/apps/details?id=com.lorreto.underwater";

        Application.OpenURL(stURL);
    }
}
