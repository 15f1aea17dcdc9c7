/*
 * Plays an intro clip, then a looping clip, on two AudioSources added at startup, scheduled on the
 * DSP clock so the loop starts as the intro ends. Each frame it reads au_s_place's playback time,
 * and a drop in that time counts as one repeat. After segmentRepeats[now_ss] repeats it moves to
 * the next snapshot in ss_HAKO, wrapping to the first, and transitions over transitionTimes at the
 * new index.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections;

/// <summary>
/// オーディオを再生するスクリプト(Audioアタッチ必須)
/// </summary>


public class BGMController : MonoBehaviour
{
    public AudioSource au_s_place;               // NOTE：クリップ位置の取得用
    /// <summary>
    /// Starts at -1 so the first check cannot see the time go backward.
    /// </summary>
    private float now_s_place = -1f;
    public AudioMixer mixer_A;

    // AudioMixer
    // SnapShot

    public AudioMixerSnapshot ss_A;
    public AudioMixerSnapshot ss_B;
    public AudioMixerSnapshot[] ss_HAKO;

    public float delay_t = 0.1f;     // delay option!
    public AudioClip intro_lp;
    public AudioClip loop_lp;
    public int[] segmentRepeats;    // 反復回数保持配列
    public float[] transitionTimes; // 遷移時間保持配列
    int segmentCounter;             // 反復回数カウンタ
    int now_ss;                     // 今、何バンク目？

    /// <summary>
    /// Slot 0 plays the intro, slot 1 the loop.
    /// </summary>
    AudioSource[] audio_Sc =new AudioSource[2];


    // Use this for initialization
    void Start()
    {
        audio_ply ();

    }

    IEnumerator wait_ply(){
        yield return new WaitForSeconds (3f);
        audio_ply ();
    }


    void Update ()
    {
        fnc_kirikae ();
    }

    void audio_ply(){

        audio_Sc[0] = gameObject.AddComponent<AudioSource>();
        audio_Sc[1] = gameObject.AddComponent<AudioSource>();

        // With no intro clip, neither clip is scheduled.
        if (intro_lp != null) {

            audio_Sc [0].playOnAwake = false;

            audio_Sc [0].clip = intro_lp;
            audio_Sc [0].PlayScheduled (AudioSettings.dspTime + delay_t);

            if (loop_lp != null) {
                audio_Sc [1].playOnAwake = false;
                audio_Sc [1].clip = loop_lp;
                audio_Sc [1].loop = true;
                // Offset by intro_lp.length so the loop begins right after the intro.
                audio_Sc [1].PlayScheduled (AudioSettings.dspTime + delay_t + intro_lp.length);
            }

        } 

        fnc_kirikae ();
       
    } // audio_ply()












    IEnumerator ply_keep(){
        yield return new WaitForSeconds (10f);
        StartCoroutine("ply_fade_out");
    }


    IEnumerator ply_fade_out(){

        float duration = 4f;
        float currentTime = 0;
        float waitTime = 0.02f;
        float firstVol = 1f;

        yield return new WaitForSeconds (10f);

        audio_Sc[0].clip = intro_lp;
        audio_Sc[0].loop = true;
        audio_Sc[0].Play();
        Debug.Log(" next  begin.");
        while(duration > currentTime)
        {
            currentTime += Time.fixedDeltaTime;
            // Fades slot 1 out linearly over 4 seconds while slot 0 gets the rest; at currentTime
            // 2 both are 0.5.
            audio_Sc[1].volume = Mathf.Clamp01(firstVol * (duration - currentTime) / duration);
            audio_Sc[0].volume = 1f - audio_Sc[1].volume ;
            Debug.Log("Step:"+audio_Sc[1].volume);
            yield return new WaitForSeconds(waitTime);
        }

    } // IEnumerator ply_fade_out()


    void fnc_kirikae(){
       
        if (au_s_place.time < now_s_place) 
        {
            // With segmentRepeats[0] = 2, the second wrap moves now_ss to 1.
            if (++segmentCounter == segmentRepeats [now_ss]) {
                segmentCounter = 0;
                now_ss = (now_ss + 1) % ss_HAKO.Length;
                ss_HAKO [now_ss].TransitionTo (transitionTimes [now_ss]);
            }
        }
        now_s_place = au_s_place.time;
    }

} // BGMController : MonoBehaviour
