/*
 * Each frame, takes a 1024-bin Blackman-Harris spectrum of both listener channels. For each of
 * eight cutoffs, it sums the left-channel bins at or below that cutoff. Each sum is scaled by a
 * per-band gain times 0.7 and written into the y scale of one meter. The highest sum, for both
 * channels, also scales two spheres evenly.
 */
using UnityEngine;

/// <summary>
/// Unity adds an AudioSource to the object if it has none when this component is attached.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class fnc_spe_ana : MonoBehaviour
{

    public Transform meter_A;
   
    public Transform meter_B;
    
    public Transform meter_C;
   
    public Transform meter_D;
    
    public Transform meter_E;
    
    public Transform meter_F;
    
    public Transform meter_G;
    
    public Transform meter_H;

    public Transform EQ_ball_H_L;
    public Transform EQ_ball_H_R;

    public AudioListener lsnr_A;

    float atai_A;
    float atai_B;
    float atai_C;
    float atai_D;
    float atai_E;
    float atai_F;
    float atai_G;
    float atai_H;

    float atai_H_R;

    /// <summary>
    /// The bin count passed to GetSpectrumData; Unity requires a power of two from 64 to 8192.
    /// </summary>
    int resolution = 1024;

    /// <summary>
    /// Upper cutoffs, each double the one before; cutoffs A to H feed the eight meters.
    /// </summary>
    float freq_A = 50;
    float freq_B = 100;
    float freq_C = 200;
    float freq_D = 400;
    float freq_E = 800;
    float freq_F = 1600;
    float freq_G = 3200;
    float freq_H = 6400;
    float freq_I = 12800;
    float freq_J = 25600;

    /// <summary>
    /// Per-band gains, falling from 9 at the lowest cutoff to 2 at the highest.
    /// </summary>
    float enhnc_A = 9.0f;
    float enhnc_B = 8.0f;
    float enhnc_C = 7.0f;
    float enhnc_D = 6.0f;
    float enhnc_E = 5.0f;
    float enhnc_F = 4.0f;
    float enhnc_G = 3.0f;
    float enhnc_H = 2.0f;
    float total_bairitsu = 0.7f;

    float deltaFreq;

    float[] spe_L;
    float[] spe_R;

    float cur_freq;


    void Start()
    {
    }

    void Update()
    {
        spe_L = AudioListener.GetSpectrumData(resolution, 0, FFTWindow.BlackmanHarris);
        spe_R = AudioListener.GetSpectrumData(resolution, 1, FFTWindow.BlackmanHarris);

        // The division is done on integers: at 48000 Hz it gives 46, not 46.875, so cur_freq rises
        // by 46 per bin.
        deltaFreq = AudioSettings.outputSampleRate / resolution;

        atai_A = 0;
        atai_B = 0;
        atai_C = 0;
        atai_D = 0;
        atai_E = 0;
        atai_F = 0;
        atai_G = 0;
        atai_H = 0;
        atai_H_R = 0;



        // The tests are separate ifs, not else-if, so a bin adds to every sum whose cutoff it lies
        // under. With a step of 46, bin 1 (46) adds to A through H, and bin 2 (92) adds to B
        // through H.
        for (int spe_inde = 0; spe_inde < resolution; spe_inde++)
        {
            cur_freq = deltaFreq * spe_inde;

            if (cur_freq <= freq_A)
            {
                atai_A += spe_L[spe_inde];
            }

            if (cur_freq <= freq_B)
            {
                atai_B += spe_L[spe_inde];
            }

            if (cur_freq <= freq_C)
            {
                atai_C += spe_L[spe_inde];
            }

            if (cur_freq <= freq_D)
            {
                atai_D += spe_L[spe_inde];
            }

            if (cur_freq <= freq_E)
            {
                atai_E += spe_L[spe_inde];
            }

            if (cur_freq <= freq_F)
            {
                atai_F += spe_L[spe_inde];
            }

            if (cur_freq <= freq_G)
            {
                atai_G += spe_L[spe_inde];
            }

            if (cur_freq <= freq_H)
            {
                atai_H += spe_L[spe_inde];
                // Only the H range also collects the right channel, for the right-hand sphere.
                atai_H_R += spe_R[spe_inde];
            }


        }

        // The total multiplier is the gain times 0.7: 6.3 for A, falling to 1.4 for H.
        atai_A *= enhnc_A * total_bairitsu;
        atai_B *= enhnc_B * total_bairitsu;
        atai_C *= enhnc_C * total_bairitsu;
        atai_D *= enhnc_D * total_bairitsu;
        atai_E *= enhnc_E * total_bairitsu;
        atai_F *= enhnc_F * total_bairitsu;
        atai_G *= enhnc_G * total_bairitsu;
        atai_H *= enhnc_H * total_bairitsu;
        atai_H_R *= enhnc_H * total_bairitsu;

        // Only y changes, so each meter stretches vertically with its sum and keeps its x and z.
        meter_A.localScale = new Vector3(meter_A.localScale.x, atai_A, meter_A.localScale.z);
        meter_B.localScale = new Vector3(meter_B.localScale.x, atai_B, meter_B.localScale.z);
        meter_C.localScale = new Vector3(meter_C.localScale.x, atai_C, meter_C.localScale.z);
        meter_D.localScale = new Vector3(meter_D.localScale.x, atai_D, meter_D.localScale.z);
        meter_E.localScale = new Vector3(meter_E.localScale.x, atai_E, meter_E.localScale.z);
        meter_F.localScale = new Vector3(meter_F.localScale.x, atai_F, meter_F.localScale.z);
        meter_G.localScale = new Vector3(meter_G.localScale.x, atai_G, meter_G.localScale.z);
        meter_H.localScale = new Vector3(meter_H.localScale.x, atai_H, meter_H.localScale.z);

        // Uniform scaling on all axes, so a zero sum shrinks the sphere to nothing.
        EQ_ball_H_L.localScale = new Vector3(atai_H, atai_H,atai_H);
        EQ_ball_H_R.localScale = new Vector3(atai_H_R, atai_H_R, atai_H_R);
    }
}
