/*
 * Shows or hides nine equalizer objects together whenever the static DemoScript.flg_dbl_tap
 * changes. Update compares the flag with a cached copy, calls exec_hide_disp when they differ, and
 * then stores the new value, so each change toggles the group once.
 */
using UnityEngine;

public class fnc_EQ_disp_hide : MonoBehaviour
{
    public GameObject EQ_A;
    public GameObject EQ_B;
    public GameObject EQ_C;
    public GameObject EQ_D;
    public GameObject EQ_E;
    public GameObject EQ_F;
    public GameObject EQ_G;
    public GameObject EQ_H;
    public GameObject EQ_ball;

    /// <summary>
    /// Starts at 1, so if the flag reads 0 on the first frame the group is hidden at once; if it
    /// reads 1, nothing happens.
    /// </summary>
    private int buff_flg_dbl_tap = 1;

    //-------------------------------------------
    void Start()
    {
        
    }

    //-------------------------------------------
    void Update()
    {

        // A change away from 1 hides the group, and a change away from any other value shows it.
        if (buff_flg_dbl_tap != DigitalRubyShared.DemoScript.flg_dbl_tap )
        {
            exec_hide_disp();

            buff_flg_dbl_tap = DigitalRubyShared.DemoScript.flg_dbl_tap;
        }

    }

    //-------------------------------------------
    void exec_hide_disp()
    {

        // The cached value read here is still the previous one, before it is updated below, so a
        // previous value of 1 means the new state is hidden and 0 means it is shown.
        if (buff_flg_dbl_tap == 1)
        {
            EQ_A.gameObject.SetActive(false);
            EQ_B.gameObject.SetActive(false);
            EQ_C.gameObject.SetActive(false);
            EQ_D.gameObject.SetActive(false);
            EQ_E.gameObject.SetActive(false);
            EQ_F.gameObject.SetActive(false);
            EQ_G.gameObject.SetActive(false);
            EQ_H.gameObject.SetActive(false);
            EQ_ball.gameObject.SetActive(false);
        }
        else
        {
            EQ_A.gameObject.SetActive(true);
            EQ_B.gameObject.SetActive(true);
            EQ_C.gameObject.SetActive(true);
            EQ_D.gameObject.SetActive(true);
            EQ_E.gameObject.SetActive(true);
            EQ_F.gameObject.SetActive(true);
            EQ_G.gameObject.SetActive(true);
            EQ_H.gameObject.SetActive(true);
            EQ_ball.gameObject.SetActive(true);
        }
    }
}
