using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies the static g_txt onto its Text every frame, so any class can set the label.
/// </summary>
public class fnc_txt_disp_B : MonoBehaviour {

    public Text txt_B;

    public static string g_txt;
    // Use this for initialization
    void Start () {
        txt_B = gameObject.GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {

        txt_B.text = g_txt;

	}
}
