using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the static g_txt onto this Text every frame. This g_txt is separate from the ones in the
/// other display classes.
/// </summary>
public class fnc_txt_disp_C : MonoBehaviour
{

    public Text txt_C;

    public static string g_txt;

    // Use this for initialization
    void Start()
    {
        txt_C = gameObject.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        txt_C.text = g_txt;

    }


}
