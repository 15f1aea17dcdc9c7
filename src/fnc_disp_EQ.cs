/*
 * Mirrors the current track's mixer parameters onto eight sliders every frame, and shows or hides
 * those sliders and both volume sliders when the static btn_A_push.disp_flg changes. The track
 * number comes from DJ_MIX_code.track_NO, which fnc_slider_D writes. Each track number reads its
 * own set of exposed mixer parameters. The readings are shifted by 80 before they reach the
 * sliders. A separate debug method draws the listener's spectrum as coloured lines in four planes.
 */
using UnityEngine;
using UnityEngine.UI;

public class fnc_disp_EQ : MonoBehaviour
{
    public Slider sli_a;
    public Slider sli_b;
    public Slider sli_c;
    public Slider sli_d;
    public Slider sli_e;
    public Slider sli_f;
    public Slider sli_g;
    public Slider sli_h;
    
    public Slider sli_i;
    public Slider sli_vol_L;
    public Slider sli_vol_R;

    public AudioListener lsnr_A;

    

    public UnityEngine.Audio.AudioMixerSnapshot[] ss_S;
    public UnityEngine.Audio.AudioMixer mxr_A;

    /// <summary>
    /// Starts at 1, the hidden state, and is compared each frame with btn_A_push.disp_flg, so
    /// visibility is toggled only on a change and not every frame.
    /// </summary>
    int now_disp_flg = 1;

    string buff_str = string.Empty;
    int now_track_mode;
    int now_mix_mode;

    /// <summary>
    /// Filled only by disp_spe_ana_debug, with raw output samples of the left and right channels.
    /// </summary>
    float[] spe_ana_L = new float[1024];
    float[] spe_ana_R = new float[1024];

    float f_A;
    float f_B;
    float f_C;
    float f_D;
    float f_E;
    float f_F;
    float f_G;
    float f_H;

    bool RTN_bool;

    float ten_i;

    Vector3 bef_red;
    Vector3 now_red;

    Vector3 bef_blue;
    Vector3 now_blue;

    Vector3 bef_gren;
    Vector3 now_gren;

    Vector3 bef_yllw;
    Vector3 now_yllw;

    void Start()
    {
        // Applies the starting flag of 1, so the sliders begin hidden until btn_A_push.disp_flg
        // holds another value.
        disp_on_off();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs before the visibility check, so the sliders keep receiving values even while they
        // are hidden.
        fnc_disp_updt();


        if (now_disp_flg != btn_A_push.disp_flg)
        {
            now_disp_flg = btn_A_push.disp_flg;
            disp_on_off();
        }
        

    }

    void disp_on_off()
    {
        // Only the value 1 hides the sliders; any other value shows the eight band sliders and
        // both volume sliders.
        if (now_disp_flg == 1)
        {
            sli_a.gameObject.SetActive(false);
            sli_b.gameObject.SetActive(false);
            sli_c.gameObject.SetActive(false);
            sli_d.gameObject.SetActive(false);
            sli_e.gameObject.SetActive(false);
            sli_f.gameObject.SetActive(false);
            sli_g.gameObject.SetActive(false);
            sli_h.gameObject.SetActive(false);

            

            sli_vol_L.gameObject.SetActive(false);
            sli_vol_R.gameObject.SetActive(false);
        }
        else
        {
            sli_a.gameObject.SetActive(true);
            sli_b.gameObject.SetActive(true);
            sli_c.gameObject.SetActive(true);
            sli_d.gameObject.SetActive(true);
            sli_e.gameObject.SetActive(true);
            sli_f.gameObject.SetActive(true);
            sli_g.gameObject.SetActive(true);
            sli_h.gameObject.SetActive(true);

            sli_vol_L.gameObject.SetActive(true);
            sli_vol_R.gameObject.SetActive(true);
        }

    }

    void fnc_disp_updt()
    {
        // Reset each frame because track numbers read different parameter counts: 0 reads seven, 1
        // reads eight, 2 reads five and any other number reads none. Unread values stay 0, so
        // their sliders show 80.
        f_A = 0.0f;
        f_B = 0.0f;
        f_C = 0.0f;
        f_D = 0.0f;
        f_E = 0.0f;
        f_F = 0.0f;
        f_G = 0.0f;
        f_H = 0.0f;



        now_track_mode = DJ_MIX_code.track_NO;

        if (now_track_mode == 0)
        {
            // Each GetFloat reads an exposed parameter of mxr_A by its exact name, and the last
            // letter of the name decides which slider the value lands on.
            RTN_bool = mxr_A.GetFloat("vol_A_A", out f_A);
            RTN_bool = mxr_A.GetFloat("vol_A_B", out f_B);
            RTN_bool = mxr_A.GetFloat("vol_A_C", out f_C);
            RTN_bool = mxr_A.GetFloat("vol_A_D", out f_D);
            RTN_bool = mxr_A.GetFloat("vol_A_E", out f_E);
            RTN_bool = mxr_A.GetFloat("vol_A_F", out f_F);
            RTN_bool = mxr_A.GetFloat("vol_A_G", out f_G);
        }
        else if (now_track_mode == 1)
        {
            RTN_bool = mxr_A.GetFloat("vol_B_A", out f_A);
            RTN_bool = mxr_A.GetFloat("vol_B_B", out f_B);
            RTN_bool = mxr_A.GetFloat("vol_B_C", out f_C);
            RTN_bool = mxr_A.GetFloat("vol_B_D", out f_D);
            RTN_bool = mxr_A.GetFloat("vol_B_E", out f_E);
            RTN_bool = mxr_A.GetFloat("vol_B_F", out f_F);
            RTN_bool = mxr_A.GetFloat("vol_B_G", out f_G);
            RTN_bool = mxr_A.GetFloat("vol_B_H", out f_H);
        }
        else if (now_track_mode == 2)
        {
            RTN_bool = mxr_A.GetFloat("vol_C_A", out f_A);
            RTN_bool = mxr_A.GetFloat("vol_C_B", out f_B);
            RTN_bool = mxr_A.GetFloat("vol_C_C", out f_C);
            RTN_bool = mxr_A.GetFloat("vol_C_D", out f_D);
            RTN_bool = mxr_A.GetFloat("vol_C_E", out f_E);
        }

        // Summary of the track, the mix mode and the raw readings, built before the 80 offset is
        // applied.
        buff_str = string.Empty;
        buff_str += "track :" + now_track_mode;
        buff_str += " mix :" + now_mix_mode;

        buff_str += "ミキサーの値 " +
            f_A + "," + f_B + "," + f_C + "," + f_D + "," +
            f_E + "," + f_F + "," + f_G + "," + f_H;

        // Shifts the readings so that -80 becomes slider 0 and 0 becomes 80; for example, -12.5
        // shows as 67.5. The Slider clamps anything outside its own min and max.
        f_A += 80.0f;
        f_B += 80.0f;
        f_C += 80.0f;
        f_D += 80.0f;
        f_E += 80.0f;
        f_F += 80.0f;
        f_G += 80.0f;
        f_H += 80.0f;

        sli_a.value = f_A;
        sli_b.value = f_B;
        sli_c.value = f_C;
        sli_d.value = f_D;
        sli_e.value = f_E;
        sli_f.value = f_F;
        sli_g.value = f_G;
        sli_h.value = f_H;
    }

    void disp_spe_ana_debug()
    {
        // Copies the raw output samples of channel 0 (left) and channel 1 (right).
        AudioListener.GetOutputData(spe_ana_L, 0);
        AudioListener.GetOutputData(spe_ana_R, 1);

        float[] values = AudioListener.GetSpectrumData(1024, 0, FFTWindow.Hamming); // Left
        float[] values_2 = AudioListener.GetSpectrumData(1024, 1, FFTWindow.Hamming); // Right

        // Starting at 1 and stopping one short of the last index keeps both ind - 1 and ind + 1
        // inside the 1024-bin array.
        for (int ind = 1; ind < values.Length - 1; ind++)
        {

            ten_i = ind / 10;

            // Each colour draws on its own z plane (red 0, green 1, cyan 2, yellow 3).
            // Debug.DrawLine lines last one frame and appear in the Scene view.
            bef_red = new Vector3(ind - 1, values[ind] + 10, 0);
            now_red = new Vector3(ind, values[ind + 1] + 10, 0);
            Debug.DrawLine(bef_red, now_red, Color.red);

            // Cyan plots the natural log of each bin's magnitude against the bin index, raised 10
            // units on y.
            bef_blue = new Vector3(ind - 1, Mathf.Log(values[ind - 1]) + 10, 2);
            now_blue = new Vector3(ind, Mathf.Log(values[ind]) + 10, 2);
            Debug.DrawLine(bef_blue, now_blue, Color.cyan);



            // Green swaps the axes, with log magnitude on x and bin index on y.
            bef_gren = new Vector3(Mathf.Log(values[ind - 1]), (ind - 1) - 1 * 10, 1);
            now_gren = new Vector3(Mathf.Log(values[ind]), ind - 10, 1);
            Debug.DrawLine(bef_gren, now_gren, Color.green);

            // Yellow is log-log: the log of the bin index against the log of the magnitude.
            bef_yllw = new Vector3(Mathf.Log(ind - 1), Mathf.Log(values[ind - 1]), 3);
            now_yllw = new Vector3(Mathf.Log(ind), Mathf.Log(values[ind]), 3);
            Debug.DrawLine(bef_yllw, now_yllw, Color.yellow);
        }
    }
}
