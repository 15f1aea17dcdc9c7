/*
 * Builds fixed share texts and, on a button click, opens a share address for one of two services,
 * chosen by tw_mode.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class btn_tw : MonoBehaviour
{
	public Button btn_ob_tw;
	/// <summary>
	/// 0 opens the str_1 prefix with the longer tweet text, 1 opens the str_2 prefix with the
	/// shorter text; any other value makes a click do nothing.
	/// </summary>
	public int tw_mode;

    // Use this for initialization
    void Start()
    {
		//ボタンを取得
		btn_ob_tw = GetComponent<Button>();
		btn_ob_tw.onClick.AddListener(() =>
			{
				fnc_tw_exec();
			});


    }

    // Update is called once per frame
    void Update()
    {

    }

    void fnc_tw_exec()
    {
	string str_1;
	string str_2;
	string str_tw_A;

	str_1 = "http://twitter.com/intent/tweet?text=";
	str_2 = "http://line.naver.jp/R/msg/text/?";


	//twへのリンク
	str_tw_A = string.Empty;
	str_tw_A += "deep sea in my hand -1リットルの海-  ";
		str_tw_A += "https://t.co/0zU91eazxO https://t.co/LQzBLV8073 ";
		str_tw_A += "@f1141underwater";
		str_tw_A += " #pelnevel ";
	str_tw_A += string.Empty;



	//LINE への投稿
	string str_line_A;

	str_line_A = string.Empty;
	str_line_A += "deep sea in my hand -1リットルの海-  ";
		str_line_A += "https://t.co/0zU91eazxO https://t.co/LQzBLV8073";
	str_line_A += "  ";
	str_line_A += string.Empty;




	//奥は　文字エンコードの指定
	if (tw_mode == 0) 
	{	
		Application.OpenURL(
			str_1 + WWW.EscapeURL(str_tw_A));

	}

	if (tw_mode == 1) 
	{	
		// The text is escaped explicitly as UTF-8, so its non-ASCII title survives in the query
		// string.
		Application.OpenURL(
			str_2 + WWW.EscapeURL(str_line_A,System.Text.Encoding.UTF8));
	}
	}
}
