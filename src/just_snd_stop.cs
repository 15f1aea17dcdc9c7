/*
 * Watches SmoothCameraOrbit.auto_mode_flg and plays a stop sound each time it changes to 0.
 */
using UnityEngine;

public class just_snd_stop : MonoBehaviour {
    public AudioClip AC_A;
    AudioSource AS_A;

    /// <summary>
    /// Starts at 0, so a flag that starts at 0 triggers nothing. A flag that starts non-zero counts
    /// as a change, but plays nothing.
    /// </summary>
    int now_mode_flg;
	// Use this for initialization
	void Start () {
        AS_A= gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update () {
	if(SmoothCameraOrbit.auto_mode_flg == now_mode_flg)
        {

        }
	else
        {
            ring_snd();
            now_mode_flg = SmoothCameraOrbit.auto_mode_flg;
        }
	}

    void ring_snd()
    {

        if(SmoothCameraOrbit.auto_mode_flg == 0)
        {
            // Plays the source's own clip and also layers AC_A on top of it as a one-shot.
            AS_A.Play();
            AS_A.PlayOneShot(AC_A);

            Debug.Log("とまる音再生");
        }
        else
        {

        }
    }
}
