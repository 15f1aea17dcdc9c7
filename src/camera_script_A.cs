/*
 * Swaps background clips between two AudioSource slots with fades, and sweeps a low-pass filter
 * while the left button is dragged. prc_snd_chg picks a random clip into sound_X and starts one of
 * two coroutines, alternating through snd_AB_mode. Each coroutine fades one slot out, stops it,
 * then loads sound_X into the other slot and fades that one in. Both coroutines share currentTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class camera_script_A : MonoBehaviour
{
    public AudioClip sound_A, sound_B, sound_C, sound_D, sound_E, sound_F, sound_G;

    public AudioClip sound_X;

    // Use this for initialization
    //移動してくる object
	public Transform target;
    public Transform gui;
    //音声の呼び出し用

    public AudioSource snd_compo_A_mono;
    public AudioSource snd_compo_B_mono;


    //音の切り替え用
    float now_vol = 1;
    /// <summary>
    /// Fade progress in seconds. It grows by Time.fixedDeltaTime on each step, while the real wait
    /// between steps is waitTime.
    /// </summary>
    float currentTime;
    float duration = 3;
    float waitTime = 0.02f;
    float firstVol = 1f;

    /// <summary>
    /// 0 makes the next change run prc_f_in_out_A, 1 runs prc_f_in_out_B; each call flips it.
    /// </summary>
    int snd_AB_mode;

    int rnd_i;

    void Start()
    {
        snd_compo_A_mono = GetComponent<AudioSource>();
        snd_compo_B_mono = GetComponent<AudioSource>();
        snd_compo_A_mono.clip = sound_A;
        snd_compo_A_mono.volume = 1;
        snd_compo_B_mono.clip = sound_B;
        snd_compo_B_mono.volume = 1;
        snd_compo_B_mono.Play();

    }



    // Update is called once per frame
    void Update()
    {
        //たっち処理　マウス左クリック
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit2 = new RaycastHit();
            if (Physics.Raycast(ray, out hit2))
            {
                GameObject obj = hit2.collider.gameObject;
                Debug.Log(obj.name);
            }
        }

        //マウス左クリックを続ける　ドラッグ
        if (Input.GetMouseButton(0))
        {
            prc_chaoss_pad();
        }
    }


    //chaos pad　：　マルチタッチ対応なし
    void prc_chaoss_pad()
    {
        //スクリーンの解法よりマウス位置を特定
        int sc_wid, sc_hei;

        sc_wid = Screen.width;
        sc_hei = Screen.height;

        //スクリーンサイズ、マウス位置によりマウスポジジョンを絶対値０～１で特のする
        float mous_pos_x, mous_pos_y;

        // Pointer position scaled to 0 at the left or bottom edge and 1 at the right or top, for a
        // pointer inside the screen.
        mous_pos_x = Input.mousePosition.x / sc_wid;
        mous_pos_y = Input.mousePosition.y / sc_hei;



        // Resonance rises linearly from 0.5 to 3.2 across the width; x 0.5 gives 0.5 + 2.7 × 0.5 =
        // 1.85.
        GetComponent<AudioLowPassFilter>().lowpassResonanceQ
            = 0.5f + ((5.2f - 2.5f) * mous_pos_x);

        // Cutoff runs from 50 Hz at the bottom to 13000 Hz at the top; y 0.5 gives 50 + 12950 ×
        // 0.5 = 6525 Hz.
        GetComponent<AudioLowPassFilter>().cutoffFrequency
            = 50 + ((13000 - 50) * mous_pos_y);

        Debug.Log("filter  moved???");

    }

    void prc_snd_chg()
    {
        // The integer overload excludes the upper bound, so rnd_i is 0 to 6, one value for each
        // clip from sound_A to sound_G.
        rnd_i = Random.Range(0, 7);

        Debug.Log("i  = " + rnd_i);

        if (rnd_i == 0)
        {
            sound_X = sound_A;
        }

        if (rnd_i == 1)
        {
            sound_X = sound_B;
        }

        if (rnd_i == 2)
        {
            sound_X = sound_C;
        }

        if (rnd_i == 3)
        {
            sound_X = sound_D;
        }

        if (rnd_i == 4)
        {
            sound_X = sound_E;
        }

        if (rnd_i == 5)
        {
            sound_X = sound_F;
        }

        if (rnd_i == 6)
        {
            sound_X = sound_G;
        }


        // Reset first, because both fade loops count up from currentTime and would otherwise cut
        // the fade-out short.
        currentTime = 0;


        if (snd_AB_mode == 0)
        {
            StartCoroutine("prc_f_in_out_A");
            snd_AB_mode = 1;
            Debug.Log(" A play ");
        }
        else
        {
            StartCoroutine("prc_f_in_out_B");
            snd_AB_mode = 0;
            Debug.Log(" B play ");
        }

        
    }

    IEnumerator prc_f_in_out_A()
    {

        // With duration 3, volume is (3 − t) / 3: 1 at t = 0, 0.5 at t = 1.5 and 0 from t = 3.
        while (duration > currentTime)
        {
            //①毎フレーム数秒ずつ足していく
            currentTime += Time.fixedDeltaTime;

            //②設定した再生秒数を超えるまで毎フレームAudioSourceのボリュームを変更し、再生状態である限り処理を続ける
            now_vol = Mathf.Clamp01(firstVol * (duration - currentTime) / duration);
            snd_compo_B_mono.volume = now_vol;
            yield return new WaitForSeconds(waitTime);
        }

        //　フェードインの処理

        snd_compo_B_mono.Stop();

        snd_compo_A_mono.volume = 0;
        snd_compo_A_mono.clip = sound_X;
        snd_compo_A_mono.Play();

        currentTime = 0;

        // The fade-in runs for half the duration with volume 1 − (3 − t) / 3 = t / 3, so slot A
        // ends at about 0.5.
        while (duration / 2 > currentTime)
        {

            //①毎フレーム数秒ずつ足していく
            currentTime += Time.fixedDeltaTime;

            //②設定した再生秒数を超えるまで毎フレームAudioSourceのボリュームを変更し、再生状態である限り処理を続ける
            now_vol = Mathf.Clamp01(firstVol * (duration - currentTime) / duration);

            now_vol = 1.0f - now_vol;

            snd_compo_A_mono.volume = now_vol;

            yield return new WaitForSeconds(waitTime);
        }
    }

    IEnumerator prc_f_in_out_B()
    {

        while (duration > currentTime)
        {
            //①毎フレーム数秒ずつ足していく
            currentTime += Time.fixedDeltaTime;

            //②設定した再生秒数を超えるまで毎フレームAudioSourceのボリュームを変更し、再生状態である限り処理を続ける
            now_vol = Mathf.Clamp01(firstVol * (duration - currentTime) / duration);
            snd_compo_A_mono.volume = now_vol;
            yield return new WaitForSeconds(waitTime);
        }

        //　フェードインの処理
        snd_compo_A_mono.Stop();

        snd_compo_B_mono.volume = 0;
        snd_compo_B_mono.clip = sound_X;
        snd_compo_B_mono.Play();

        currentTime = 0;

        while (duration / 2 > currentTime)
        {

            //①毎フレーム数秒ずつ足していく
            currentTime += Time.fixedDeltaTime;

            //②設定した再生秒数を超えるまで毎フレームAudioSourceのボリュームを変更し、再生状態である限り処理を続ける
            now_vol = Mathf.Clamp01(firstVol * (duration - currentTime) / duration);

            now_vol = 1.0f - now_vol;

            snd_compo_B_mono.volume = now_vol;

            yield return new WaitForSeconds(waitTime);
        }
    }

}
