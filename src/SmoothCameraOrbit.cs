using UnityEngine;

/// <summary>
/// Orbits this camera smoothly around target: a one-finger drag turns it, eased, and after
/// auto_wait seconds without touch or mouse button it turns slowly by itself.
/// </summary>
public class SmoothCameraOrbit : MonoBehaviour
{
    /// <summary>
    /// 1 while one finger or the mouse is down, 2 while two fingers are; kept after release.
    /// </summary>
    public static int flg_two_finger;
    /// <summary>
    /// 1 while the camera orbits by itself, 0 once input comes back.
    /// </summary>
    public static int auto_mode_flg;

    public Transform target;
    public float xSpeed = 0.2f;     // degrees per pixel
    public float ySpeed = 0.2f;
    public float damping = 5f;      // the larger, the sooner a drag's turn stops
    public float auto_wait = 10f;   // seconds without input before auto mode
    public float auto_speed = 5f;   // degrees per second in auto mode

    float vel_x;
    float vel_y;
    float idle_time;
    Vector3 last_pos;

    void Update()
    {
        int finger_cnt = 0;
        foreach (Touch t in Input.touches)
        {
            if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
            {
                finger_cnt++;
            }
        }
        bool mouse = Input.GetMouseButton(0);

        if (finger_cnt >= 2)
        {
            flg_two_finger = 2;
        }
        else if (finger_cnt == 1 || mouse)
        {
            flg_two_finger = 1;
        }

        if (finger_cnt > 0 || mouse)
        {
            idle_time = 0;
            auto_mode_flg = 0;
        }
        else
        {
            idle_time += Time.deltaTime;
            if (idle_time > auto_wait)
            {
                auto_mode_flg = 1;
            }
        }

        // One finger drags the orbit; each frame turns by a share of what is left, so it eases off.
        if (mouse && finger_cnt < 2 && !Input.GetMouseButtonDown(0))
        {
            vel_x += (Input.mousePosition.x - last_pos.x) * xSpeed;
            vel_y -= (Input.mousePosition.y - last_pos.y) * ySpeed;
        }
        last_pos = Input.mousePosition;

        if (auto_mode_flg == 1)
        {
            orbit(auto_speed * Time.deltaTime, 0f);
        }
        float share = Mathf.Clamp01(damping * Time.deltaTime);
        orbit(vel_x * share, vel_y * share);
        vel_x -= vel_x * share;
        vel_y -= vel_y * share;
    }

    void orbit(float yaw, float pitch)
    {
        if (target == null || (yaw == 0f && pitch == 0f))
        {
            return;
        }
        Quaternion turn = Quaternion.AngleAxis(yaw, new Vector3(0f, 1f, 0f))
            * Quaternion.AngleAxis(pitch, transform.rotation * new Vector3(1f, 0f, 0f));
        transform.position = target.position + turn * (transform.position - target.position);
        transform.rotation = turn * transform.rotation;
    }
}
