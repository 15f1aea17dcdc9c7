using UnityEngine;
using GoogleMobileAds.Api;

public class admob_add : MonoBehaviour
{
    /// <summary>
    /// Banner ad unit ids per platform; the second belongs to Android.
    /// </summary>
    string ios_bnnr_Id = "ca-app-pub-0000000000000000/0000000000";    



    string roid_bnnr_Id = "ca-app-pub-0000000000000000/1111111111"; // for android app





    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
