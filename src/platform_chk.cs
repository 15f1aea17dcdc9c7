using UnityEngine;

/// <summary>
/// Tells which hardware the app runs on. Other scripts reach it through platform_chk_x.
/// </summary>
public class platform_chk : MonoBehaviour
{
    public static platform_chk platform_chk_x;

    void Start()
    {
        platform_chk_x = this;
    }

    /// <summary>
    /// 0 on Android, 1 on iPhone, 2 elsewhere.
    /// </summary>
    public int ans_hard()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return 0;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return 1;
        }
        return 2;
    }
}
