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

    /// <summary>
    /// 0 creates and loads the banner at the bottom of the screen with this platform's id.
    /// </summary>
    public void call_add(int add_kind)
    {
        if (add_kind == 0)
        {
            string bnnr_Id = Application.platform == RuntimePlatform.IPhonePlayer ? ios_bnnr_Id : roid_bnnr_Id;
            BannerView bnnr_view = new BannerView(bnnr_Id, AdSize.Banner, AdPosition.Bottom);
            bnnr_view.LoadAd(new AdRequest());
        }
    }
}
