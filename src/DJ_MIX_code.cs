/*
 * Drives an AudioMixer from touch input and shows status text. Each frame Update counts touches
 * and sets a finger mode: two fingers map the pointer position to resonance and cutoff mixer
 * parameters, and one finger raycasts under the pointer. Neither happens while a pointer is over
 * UI. An idle timer periodically starts a random snapshot transition for the current track and
 * reapplies the stored filter values. The track number is saved with PlayerPrefs, and any change
 * to the static track_NO starts a transition on the next frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.Audio;
using UnityEngine.UI;

public class DJ_MIX_code : MonoBehaviour {
	//声取物スクリプト
	public Slider sldr_ctoff;
	public Slider sldr_reso;

	//ミキサー取物
	public AudioMixer mxr_A;
	//スナップショット
	public AudioMixerSnapshot[] ss_S;

	//低域取物
	public AudioLowPassFilter LPF_A;

	/// <summary>
	/// Seconds counted toward wait_time; fnc_move_filter_auto_on also reads it as the position in
	/// its cutoff sweep.
	/// </summary>
	float tmr_A = 0f;
	/// <summary>
	/// Idle seconds before an automatic snapshot change; the debug GUI slider limits it to 20–200.
	/// </summary>
	public static float wait_time = 120f;
	
	/// <summary>
	/// Last resonance and cutoff sent to the mixer; the idle timer resends them, so these defaults
	/// apply if it fires before any two-finger touch.
	/// </summary>
	float val_r = 1.5f;
	float val_c = 500f;
	
	/// <summary>
	/// Distance of the pointer from the screen centre on each axis, scaled so that a screen edge
	/// gives 1.
	/// </summary>
	float x_rate;
	float y_rate;
	
	int hf_width;
	int hf_height;

	/// <summary>
	/// Indexed by mix_mode together with ss_S, so both arrays need an entry for every index that
	/// prc_snd_chg can pick.
	/// </summary>
	public float[] transitionTimes;

	public static int mix_mode;
	/// <summary>
	/// buff_track_NO starts at 0, so a nonzero track loaded in Start triggers a transition on the
	/// first Update.
	/// </summary>
	public static int track_NO = 0;
	int buff_track_NO;

	public static int filter_mode = 1;
	public static string buff_txt = "random";

	/// <summary>
	/// 0 = no finger mode, 1 = one finger, 2 = two fingers; each frame it is first seeded from
	/// SmoothCameraOrbit.
	/// </summary>
	int flg_two_finger_x = 0; 

	string text;

	bool flg_disp = false;
	GUIStyle style;

	public int fnt_sz = 20;

	string f_dir;
	float f_spd;
	float f_acc;
	float f_ela;

	float s_pos_x;
	float s_pos_y;
	float d_pos_x;
	float d_pos_y;

	float in_x;
	float in_y;

	Ray ray_P;
	RaycastHit hit_P;
	GameObject obj;

	Touch[] tch_S_A;

	//--------------------------------
	//
	void Start () 
	{
		//画面に表示する値の場所と色を処理
		style = new GUIStyle();
		style.fontSize = fnt_sz;
		style.normal.textColor = Color.white;

		//マルチタッチ可能化
		Input.multiTouchEnabled = true;



		//ファイルから読み込み
		track_NO = PlayerPrefs.GetInt("G_track_NO", 0);
		
	}
	
	//--------------------------------
	//
	void Update () 
	{
		tch_S_A = Input.touches;
		for (int i = 0; i < Input.touchCount; ++i) {

			Touch touch = Input.GetTouch (0);
			
			fnc_txt_disp_A.g_txt = "touch_XXX " + i;
				
			Debug.Log ("" + fnc_txt_disp_A.g_txt);
		}

		if (Input.touchCount > 0) {
		
		fnc_txt_disp_A.g_txt = "touch " + Input.touchCount;
				
		Debug.Log("" + fnc_txt_disp_A.g_txt);
		}

		int finger_cnt = 0;

		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				finger_cnt++;

				fnc_txt_disp_A.g_txt = "ループ" + finger_cnt;
				
				Debug.Log(""  + fnc_txt_disp_A.g_txt);
			}
		}

		
			
		if (finger_cnt  > 0) {
			fnc_txt_disp_A.g_txt = "指本数_A_" + finger_cnt;
			
			Debug.Log (""  + fnc_txt_disp_A.g_txt);
		}


		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; ++i) {
				if (Input.touches [i].phase == TouchPhase.Began) {
					//指を画面に付けたとき


					
					fnc_txt_disp_A.g_txt = "指本数_B_" + i;
				
					Debug.Log("" + fnc_txt_disp_A.g_txt);
				}
			}
		}

		// With zero touches the counts below change nothing, so the camera script's flag alone
		// picks the branch.
		flg_two_finger_x = SmoothCameraOrbit.flg_two_finger;



		if (Input.touchCount == 2) {
			//2本指が検出されたとき

			fnc_txt_disp_A.g_txt = "二本指なう。";

			Debug.Log(fnc_txt_disp_A.g_txt);

			flg_two_finger_x = 2;


		} else if (Input.touchCount == 1) {
			//1本指が検出されたとき

			fnc_txt_disp_A.g_txt = "1本指なう。";
			
			Debug.Log(fnc_txt_disp_A.g_txt);

			flg_two_finger_x = 1;

		} else {
		}


		//UIに触れているかどうかをチェックして、触れていればタッチ処理をしない
		if(IsPointerOverGameObject()){
			// 何もしない
		} else if (flg_two_finger_x == 2) {
			//二本指が検出された場合


			fnc_tap_chk();


		} else if (flg_two_finger_x == 1) {


			fnc_whale_chk();


		} else if (Input.GetMouseButton(0)) {
			//画面にタッチしているとき
			
			tmr_A = 0;
			
		}
		
		//画面にタッチしていないとき（指を放したとき）
		tmr_A += Time.deltaTime;
		
		//画面にタッチしていないときのMix挙動
		if (tmr_A > wait_time) {

			// The snapshot transition starts first, then the last pad values are written again.
			prc_snd_chg();
			mxr_A.SetFloat("rezo_MIXer", val_r);
			mxr_A.SetFloat("cutoff_MIXer", val_c);

			tmr_A = 0;
			Debug.Log("タイマーの中");
			
		}
	
		
		fnc_txt_disp_B.g_txt = "cutoff:" + val_c + "/ reso:" + val_r;

	fnc_txt_disp_C.g_txt = "mix_mode:" + mix_mode  + " / filter_mode:"  + filter_mode;


		// Reacts to track_NO being changed from outside this class; the copy keeps the transition
		// to one per change.
		if (buff_track_NO != track_NO) {
			buff_track_NO = track_NO;
			
			prc_snd_chg ();
		} else {
		}
	}
	
	//------------------------------------
	//
	void fnc_whale_chk()
	{
		// Casts from the main camera through the pointer position and reads the tag of the first
		// collider hit.
		ray_P = Camera.main.ScreenPointToRay(Input.mousePosition);
		hit_P = new RaycastHit();


		if (Physics.Raycast(ray_P, out hit_P)) {
			obj = hit_P.collider.gameObject;
			if (obj.tag == "whale"){
			}
		}
	}


	//------------------------------------
	//
	void fnc_tap_chk()
	{
		prc_chaoss_pad ();
	}

	//---------------------------------
	//
	void prc_snd_chg()
	{
		// The track is saved before a snapshot is chosen, so the next Start restores it.
		PlayerPrefs.SetInt("G_track_NO", track_NO);
		PlayerPrefs.Save();

		// Random.Range with ints excludes the upper bound: track 0 gives 0–6, track 1 gives 8–15
		// and track 2 gives 17–22. Any other track keeps the previous mix_mode.
		if (track_NO == 0) {
			//mixrのランダム生成

			mix_mode = Random.Range(0, 7);

		} else if (track_NO == 1) {
			//20191220再生

			mix_mode = Random.Range(8, 16);
			
		} else if (track_NO == 2) {

			mix_mode = Random.Range(17, 23);

		}


		//mixrの遷移を実行
		Debug.Log("mix_mode  = " + mix_mode + "  time =" + transitionTimes [mix_mode]);
		ss_S [mix_mode].TransitionTo (transitionTimes [mix_mode]);
	}

	//--------------------------------
	//
	void prc_chaoss_pad()
	{
		//画面サイズ取得
		hf_width = Screen.width / 2;
		hf_height = Screen.height / 2;
			
		//タッチされたxy座標取得
		in_x = Input.mousePosition.x;
		in_y = Input.mousePosition.y;
			
			
		//扱いやすいように変換
		if (in_x < hf_width) {
			// Folds each axis into distance from the centre. For example, with width 1080 (half
			// 540), x = 135 becomes 405, giving x_rate 0.75. A touch exactly at the centre matches
			// neither branch and keeps the value 540, giving a rate of 1.
			in_x = hf_width - in_x;
				
		} else if (in_x > hf_width){
			in_x = (in_x - hf_width);
		}
			
		if (in_y < hf_height) {
			in_y = hf_height - in_y;
				
		} else if (in_y > hf_height){
			in_y = (in_y - hf_height);
		}
			
			
			
			
		//座標を正規化
		x_rate = in_x / hf_width;
		y_rate = in_y / hf_height;
			
			
			
			
			
		//rezoの値上下0.5～1.6
		val_r = 0.5f + 1.1f * x_rate;
			
		mxr_A.SetFloat("rezo_MIXer", val_r);
			
			
			
			
		//cutoff 50～13000
		val_c = 50f + 12950f * y_rate;
		mxr_A.SetFloat("cutoff_MIXer", val_c);
			
		// Each slider is divided by its maximum, so the resonance slider never drops below 0.5 /
		// 1.6 ≈ 0.31.
		sldr_ctoff.value = val_c / 13000;
		sldr_reso.value = val_r / 1.6f;

	}
	





	//--------------------------------------
	//
	void fnc_move_filter_auto_on()
	{
	
		// In mode 1, y_rate rises from 0 to 1 over the first 10 s, holds until 15 s, then follows
		// 1 − t/25. That gives 0.4 at 15 s, 0.2 at 20 s and 0 at 25 s. After 25 s, and in the
		// other modes, the last y_rate is reapplied unchanged.
		if (filter_mode == 0) {
					
		} else if (filter_mode == 1) {
					
			if (tmr_A <= 10f) {
				y_rate = tmr_A / 10f;
					
			} else if (tmr_A <= 15f) {

				//何もしない

			} else if (tmr_A <= 25f) {
				y_rate = 1 - (tmr_A / 25f);
			}

		} else if (filter_mode == 2) {
					
		} else if (filter_mode == 3) {

		}
			

		val_c = 50f + 12950f * y_rate;
		mxr_A.SetFloat("cutoff_MIXer", val_c);

	}


	/// <summary>
	/// Coroutine that must be started with StartCoroutine; after tm_a seconds it sets the status
	/// text.
	/// </summary>
	IEnumerator timer_A(float tm_a) {	
		//tm_aは待つ時間
		
		//指定秒数まで待機
		yield return new WaitForSeconds(tm_a);
		
		//指定秒数になったら実行するスクリプト
		fnc_txt_disp_A.g_txt = "タイマーじっこう";
				
		Debug.Log("" + fnc_txt_disp_A.g_txt);
		
	}



	

	//-------------------
	// ボタンなど表示
	//
	void OnGUI_not_use()
	{
		// The full-screen layout area holds a toggle button; the extra panel is drawn only while
		// flg_disp is true.
		hf_width = Screen.width;
		hf_height = Screen.height;
		

		GUILayout.BeginArea(new Rect(10, 20, hf_width, hf_height));
		
		if (GUILayout.Button("disp", style)) {


			flg_disp = !flg_disp;
		}
		

		
		
		if (flg_disp) {
			
			//保持時間設定スライダー
			wait_time =GUI.HorizontalSlider(new Rect(10, 100, 200, 400), wait_time, 20, 200);
			
			GUILayout.Label("hold :" + wait_time + " sec.", style);
			



			//フィルターモード
			filter_mode = (int)GUILayout.HorizontalSlider (filter_mode, 0, 3);
			// The label is cleared first because fnc_moji_chg_A leaves it unchanged for values
			// outside 0–3.
			buff_txt = string.Empty;
			fnc_moji_chg_A ();
			GUILayout.Label ("filter_mode :" + filter_mode + "  " + buff_txt + string.Empty, style);


			GUILayout.Label("tmr_A :" + tmr_A + " ", style);
			GUILayout.Label("x_rate :" + x_rate + " ", style);
			GUILayout.Label("y_rate :" + y_rate + " ", style);
			GUILayout.Label("Screen.width :" + Screen.width + " ", style);
			GUILayout.Label("Screen.height :" + Screen.height + " ", style);


		} else {

		}
		
		GUILayout.EndArea();
		
	}
	

	//---------------------
	//
	public static void fnc_moji_chg_A()
	{
		// Maps filter_mode to the label shown in the debug GUI.
		if (filter_mode == 0) {
			buff_txt = "manual";
			
		} else if (filter_mode == 1) {
			
			buff_txt = "random";


		} else if (filter_mode == 2) {

			buff_txt = "blight";


		} else if (filter_mode == 3) {
			
			buff_txt = "dark";


		}


	}



	void OnMouseDrag() {
		
		if (flg_two_finger_x == 2) {
			//クジラのドラッグを許可

			fnc_txt_disp_A.g_txt = "二本指-ドラッグなう。 " + text;

		} else {
			//クジラのドラッグを禁止
		}
		
	}






	//-------------------------
	//
	void OnEnable()
	{
		// TouchManager.Instance must already exist when this component is enabled; OnDisable
		// checks it for null before removing the same five handlers.
		TouchManager.Instance.Drag += OnSwipe;
		TouchManager.Instance.TouchStart += OnTouchStart;
		TouchManager.Instance.TouchEnd += OnTouchEnd;
		
		TouchManager.Instance.FlickStart += OnFlickStart;
		TouchManager.Instance.FlickComplete += OnFlickComplete;
	}
	
	//-------------------------
	//
	void OnDisable()
	{
		if (TouchManager.Instance != null)
		{
			TouchManager.Instance.Drag -= OnSwipe;
			TouchManager.Instance.TouchStart -= OnTouchStart;
			TouchManager.Instance.TouchEnd -= OnTouchEnd;
			
			TouchManager.Instance.FlickStart -= OnFlickStart;
			TouchManager.Instance.FlickComplete -= OnFlickComplete;
		}
	}
	
	
	//------------------------
	//指を置いた時だけ呼ばれる処理
	void OnTouchStart(object sender, CustomInputEventArgs e)
	{

		if (flg_two_finger_x == 2) {
			//クジラのドラッグを許可

			fnc_txt_disp_A.g_txt = "二本指-タッチ開始なう。";

		} else {
			//クジラのドラッグを禁止
		}

	}
	
	//-----------------------
	//指を離した時だけ呼ばれる処理
	//
	void OnTouchEnd(object sender, CustomInputEventArgs e)
	{
	}
	
	
	
	//--------------------
	//スワイプしたら呼ばれる処理
	void OnSwipe(object sender, CustomInputEventArgs e)
	{
		text = string.Format(
			"Pos[{0},{1}] Move[{2},{3}]",
			e.Input.ScreenPosition.x,
			e.Input.ScreenPosition.y,
			e.Input.DeltaPosition.x,
			e.Input.DeltaPosition.y);

		// Keeps the raw position and delta, then rebuilds text in a short bracket form for the
		// status line.
		s_pos_x = e.Input.ScreenPosition.x;
		s_pos_y = e.Input.ScreenPosition.y;
		d_pos_x = e.Input.DeltaPosition.x;
		d_pos_y = e.Input.DeltaPosition.y;
		
		
		text = "[" + s_pos_x + "," + s_pos_y + "][" + d_pos_x + "," + d_pos_y + "]";
		
		
		if (flg_two_finger_x == 2) {
			//クジラのドラッグを許可
			
			fnc_txt_disp_A.g_txt = "二本指-スワイプなう。 " + text;
			
		} else {
			//クジラのドラッグを禁止
		}
		
		
		
		
	}
	
	//--------------------------
	//フリックしたら呼ばれる処理
	void OnFlick(object sender, FlickEventArgs e)
	{
			
		if (flg_two_finger_x == 2) {
			//クジラのドラッグを許可
				
			fnc_txt_disp_A.g_txt = "二本指-フリックなう。 " + text;
				
		} else {
			//クジラのドラッグを禁止
		}


		Debug.Log(fnc_txt_disp_A.g_txt);

	}
	
	
	//----------------------------
	// フリック開始時に呼ばれるイベント
	private void OnFlickStart(object sender, FlickEventArgs e)
	{
		

		// Only sets text, which OnFlick appends to its status line and which OnSwipe or
		// OnFlickComplete later replace.
		text = string.Format(
			"OnFlickStart [{0}] Speed[{1}] Accel[{2}] ElapseTime[{3}]",
			e.Direction.ToString(),
			e.Speed.ToString("0.000"),
			e.Acceleration.ToString("0.000"),
			e.ElapsedTime.ToString("0.000"));
		
	}

	
	//-------------------------
	// フリック終了時に呼ばれるイベント
	private void OnFlickComplete(object sender, FlickEventArgs e)
	{
		
		text = string.Format(
			"OnFlickComplete [{0}] Speed[{1}] Accel[{2}] ElapseTime[{3}]",
			e.Direction.ToString(),
			e.Speed.ToString("0.000"),
			e.Acceleration.ToString("0.000"),
			e.ElapsedTime.ToString("0.000"));
		

		
		// Keeps the flick values and rebuilds text from them, replacing the formatted string
		// above.
		f_dir = e.Direction.ToString();
		f_spd = e.Speed;
		f_acc = e.Acceleration;
		f_ela = e.ElapsedTime;
		
		text = "[" + f_dir + "," + f_spd + "][" + f_acc + "," + f_ela + "]";
		
		
		if (flg_two_finger_x == 2) {
			//クジラのドラッグを許可
				
			fnc_txt_disp_A.g_txt = "二本指-フリック終了検出なう " + text;
				
		} else {
			//クジラのドラッグを禁止
		}
		
		
	}
	
	//--------------------
	//
	public bool IsPointerOverGameObject() {
		// Checks the mouse pointer first, then each touch by fingerId; with no EventSystem it
		// returns false.
		EventSystem eventSystem = EventSystem.current;
		if (eventSystem != null) {
			/*
			 * UIにポインタが乗っているかどうか
			 * true: UI上
			 * false: UI上になし
			 */
			if (eventSystem.IsPointerOverGameObject()) {
				
				return true;
			}
			
			foreach (Touch touch in Input.touches) {
				/*
				 * タッチ位置がUI上かどうか
				 * true: UI上
				 * false: UI上になし
				 */
				if (eventSystem.IsPointerOverGameObject(touch.fingerId)) {
					
					return true;
				}
			}
		}
		
		return false;
	}



}
