/*
 * Drives on-screen hint popups by polling static state owned by SmoothCameraOrbit and DemoScript
 * every frame. Each watched flag is compared with a private cached copy. When they differ, a popup
 * image and its caption are shown, a timed Invoke hides them again, and the cache is updated, so
 * each change fires the popup once. Every frame it also rescales the popups for portrait or
 * landscape. It then mirrors the camera's roll in a horizon image and its pitch in a slider,
 * hiding each one while the camera is within 3 degrees of level.
 */
using UnityEngine;
using UnityEngine.UI;
using DigitalRubyShared;

public class disp_controll_mode : MonoBehaviour
{

    public Sprite spr_A;
    public Sprite spr_B;
    public Sprite spr_C;
    public Sprite spr_D;
    public Sprite spr_E;

    public Image img_A;
    public Image img_B;
    public Text txt_A;
    public Image img_B_suihei;
    public GameObject camera_A;
    public Slider sldr_suihei;

    /// <summary>
    /// Cached copies of the polled static flags; a popup is shown only when the live value differs
    /// from its copy.
    /// </summary>
    private int flg_two_finger_x;
    private int auto_mode_flg_x;
    private int buff_flg_dbl_tap;

    private float buff_x;
    private float buff_y;
    private float buff_z;

    private int i_width;
    private int i_height;


    //-------------------------------------------------------
    void Start()
    {

    }

    //-------------------------------------------------------
    void Update()
    {

        // Zero is skipped and never cached. For example, the sequence 2, 0, 2 shows the popup only
        // once, because the value after the zero matches the cached 2.
        if (SmoothCameraOrbit.flg_two_finger != 0)
        {
            if (flg_two_finger_x != SmoothCameraOrbit.flg_two_finger)
            {
                img_chg_A();

                flg_two_finger_x = SmoothCameraOrbit.flg_two_finger;
            }
        }

        if (auto_mode_flg_x != SmoothCameraOrbit.auto_mode_flg)
        {
            img_chg_B();

            auto_mode_flg_x = SmoothCameraOrbit.auto_mode_flg;
        }

        if (buff_flg_dbl_tap != DemoScript.flg_dbl_tap)
        {
            img_chg_C();

            buff_flg_dbl_tap = DemoScript.flg_dbl_tap;
        }


        i_width = Screen.width;
        i_height = Screen.height;

        // Landscape keeps full size. In portrait the two popup images are halved, while the
        // caption keeps whatever scale it last had.
        if (i_width > i_height)
        {
            txt_A.transform.localScale = new Vector3(1f, 1f, 1f);
            img_A.transform.localScale = new Vector3(1f, 1f, 1f);
            img_B.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            img_A.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            img_B.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }

        rtt_disp_suihei();

    }

    //-------------------------------------------------------
    void img_chg_A()
    {
        img_A.enabled = true;
        txt_A.enabled = true;

        // Two fingers work the filter pad, one steers the submarine.
        if (SmoothCameraOrbit.flg_two_finger == 2)
        {
            img_A.sprite = spr_A;
            txt_A.text = "audio filter [cutoff/resonance]";
        }
        else
        {
            img_A.sprite = spr_B;
            txt_A.text = "submarine control";
        }

        // img_hide_A clears both the image and the caption, and img_chg_C schedules it too, so
        // both messages share the img_A/txt_A slot.
        Invoke("img_hide_A", 3.5f);
    }

    //-------------------------------------------------------
    void img_hide_A()
    {
        img_A.enabled = false;
        txt_A.enabled = false;
    }

    //-------------------------------------------------------
    void img_chg_B()
    {
        img_B.enabled = true;

        if (SmoothCameraOrbit.auto_mode_flg == 0)
        {
            img_B.sprite = spr_C;
        }
        else
        {
            img_B.sprite = spr_D;
        }

        Invoke("img_hide_B", 5f);
    }

    //-------------------------------------------------------
    void img_hide_B()
    {
        img_B.enabled = false;
    }

    //-------------------------------------------------------
    void img_chg_C()
    {

        img_A.enabled = true;
        txt_A.enabled = true;
        img_A.sprite = spr_E;

        string buff_str = string.Empty;

        if (DemoScript.flg_dbl_tap == 0)
        {
            buff_str = "show graphic equalizer";
        }
        else
        {
            buff_str = "hide graphic equalizer";
        }
        txt_A.text = buff_str;

        Invoke("img_hide_A", 3.5f);
    }

    //-------------------------------------------------------
    void rtt_disp_suihei()
    {

        // localEulerAngles come back in the range 0 to 360, so a small tilt either way reads just
        // above 0 or just below 360.
        buff_x = camera_A.transform.localEulerAngles.x;
        buff_y = camera_A.transform.localEulerAngles.y;
        buff_z = camera_A.transform.localEulerAngles.z;

        // Rotating the horizon image by the negative roll counters the camera's tilt; for example,
        // a roll of 10 turns the image by -10.
        img_B_suihei.transform.rotation = Quaternion.Euler(0f, 0f, -buff_z);

        // A roll above 357 or below 3 counts as level and hides the horizon image.
        if (357 < buff_z)
        {
            img_hide_C();
        }
        else if (3 > buff_z)
        {
            img_hide_C();
        }
        else
        {
            img_disp_C();
        }

        //---------------------------------

        float buff_x2 = buff_x;

        // Maps pitch to a signed slider value: 350 becomes 10, and 20 becomes -20.
        if (180 < buff_x2)
        {
            buff_x2 = 360 - buff_x2;
        }
        else
        {
            buff_x2 = 0 - buff_x2;
        }

        // Like the roll check, a pitch within 3 degrees of level deactivates the slider's object.
        if (357 < buff_x)
        {
            img_hide_sli();
        }
        else if (3 > buff_x)
        {
            img_hide_sli();
        }
        else
        {
            img_disp_sli();
        }

        // The slider gets the signed value even in frames where its object has just been
        // deactivated.
        sldr_suihei.value = buff_x2;

    }

    //-------------------------------------------------------
    void img_hide_C()
    {
        img_B_suihei.enabled = false;
    }

    //-------------------------------------------------------
    void img_disp_C()
    {
        img_B_suihei.enabled = true;
    }

    //-------------------------------------------------------
    void img_hide_sli()
    {
        sldr_suihei.gameObject.SetActive(false);
    }

    //-------------------------------------------------------
    void img_disp_sli()
    {
        sldr_suihei.gameObject.SetActive(true);
    }

}
