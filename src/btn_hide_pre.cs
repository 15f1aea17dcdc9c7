using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


/// <summary>
/// Plays the click sound and then sends chk_disp to the object named "btn_pre", which is looked up
/// once at Start.
/// </summary>
public class btn_hide_pre : MonoBehaviour
{

	public Button btn_exit;
	GameObject cls_A;
    //***********************
    //SE の設定
	public AudioClip AC_A;
	public AudioSource AS_A;


    // Use this for initialization
    void Start()
    {
		//ボタンを取得
		btn_exit = GetComponent<Button>();
		//ボタンが押されたときのイベントリスナーを追加
		btn_exit.onClick.AddListener(() =>
			{
			hide_exec();
			});
		cls_A = GameObject.Find("btn_pre");



    }

    // Update is called once per frame
    void Update()
	{



	}

	/// <summary>
	/// AS_A and AC_A must be assigned in the Inspector, and "btn_pre" must exist when Start runs.
	/// </summary>
	void hide_exec()
	{
        AS_A.clip = AC_A;
        AS_A.Play();
		cls_A.SendMessage("chk_disp");

	}

}
