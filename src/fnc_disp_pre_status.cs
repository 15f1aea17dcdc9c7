using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class fnc_disp_pre_status : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
