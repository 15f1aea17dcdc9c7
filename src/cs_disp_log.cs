using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour; attaching it changes nothing at runtime.
/// </summary>
public class cs_disp_log : MonoBehaviour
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
