// Stand-in for the ad wrappers NAdManager, NGoogleAds and NAdsNetworkManager: no ads, they tell what they would show.
using UnityEngine;

public class NAdManager
{
    public static readonly NAdManager Instance = new NAdManager();

    public void ShowAds(bool isForce = false)
    {
        Engine.Tell("ad: interstitial shown" + (isForce ? " (forced)" : ""));
    }

    // A rewarded ad that counts as watched to its end.
    public void ShowAdRewardUnity(System.Action onRewarded)
    {
        Engine.Tell("ad: rewarded video watched to the end");
        if (onRewarded != null)
        {
            onRewarded();
        }
    }

    public void ShowNativeAdmob()
    {
        Engine.Tell("ad: native ad shown");
    }

    public void HideAdmobNative()
    {
        Engine.Tell("ad: native ad hidden");
    }

    public void DisBannerAdmob()
    {
        Engine.Tell("ad: banner disabled");
    }
}

public class NGoogleAds
{
    public static readonly NGoogleAds Instance = new NGoogleAds();

    // Left null: no banner is loaded.
    public BannerView bannerView = null;

    public class BannerView
    {
        public void Destroy()
        {
            Engine.Tell("ad: banner destroyed");
        }

        public void Hide()
        {
            Engine.Tell("ad: banner hidden");
        }
    }
}

public class NAdsNetworkManager
{
    public static readonly NAdsNetworkManager Instance = new NAdsNetworkManager();

    public void ShowCountChartboostInter()
    {
        Engine.Tell("ad network: one more toward a Chartboost interstitial");
    }
}
