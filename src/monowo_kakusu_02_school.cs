/*
 * Shows or hides rend_01 depending on whether an object tagged MainCamera is touching this object.
 * The collision and trigger callbacks only set now_mode_flg, to 1 on enter and 0 on exit. Update
 * applies the renderer change once per flag change by comparing now_mode_flg with keep_mode_flg.
 */
using UnityEngine;

public class monowo_kakusu_02_school : MonoBehaviour
{
    public Renderer rend_01;
    private int count;
    private int now_mode_flg;
    private int keep_mode_flg;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Both flags start at 0, so the renderer keeps its initial state until the camera first
        // enters.
        if (keep_mode_flg != now_mode_flg)
        {
            if (now_mode_flg == 0)
            {
                func_off();
            }
            else
            {
                func_on();
            }

            // Recording the applied mode stops func_on and func_off from running again every
            // frame.
            keep_mode_flg = now_mode_flg;
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Sphere_shikai")
        {
        }

        if (col.gameObject.tag == "shikai")
        {
        }

        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 1;
        }
    }

    private void OnCollisionStay(Collision col)
    {
    }

    private void OnCollisionExit(Collision col)
    {
        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 0;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        // The name and tag checks only log; visibility is changed only by the MainCamera tag
        // check.
        if (col.gameObject.name == "Sphere_shikai")
        {
            Debug.Log("Sphere_shikai !!!!!!!!!!!!!!!");
        }

        if (col.gameObject.tag == "shikai")
        {
            Debug.Log("shikai_tag !!!!!!!!!!!!!!!");
        }

        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 1;
        }
    }

    private void OnTriggerStay(Collider col)
    {
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("MainCamera"))
        {
            now_mode_flg = 0;
        }
    }

    private void func_off()
    {
        Debug.Log(" disp off. ");

        rend_01.enabled = false;
    }

    private void func_on()
    {
        Debug.Log(" disp on. ");

        rend_01.enabled = true;
    }
}
