using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Caches its Text component and does nothing else.
/// </summary>
public class fnc_lbl_chg : MonoBehaviour
{
    Text lbl_B_B;
    // Use this for initialization
    void Start()
    {
        lbl_B_B = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
