// Stand-in for the mobile ad SDK that admob_add calls (see ../README.md). An ad service is not
// rebuilt: a banner request is written to the log, and nothing is shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest { }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) => Debug.Log("ad request: banner " + adUnitId + " at " + position);
    }
}
