// Stand-in for the ads service (AdsHandler): each ad only prints which ad it would show.
using UnityEngine;

public class AdsHandler
{
    static AdsHandler instance;
    public static AdsHandler Instance => instance ??= new AdsHandler();

    public void ShowBanner() => Debug.Log("[ad] banner");
    public void ShowChartbost() => Debug.Log("[ad] chartboost");
    public void ShowIntestitial() => Debug.Log("[ad] interstitial");
    public void ShowUnityAd() => Debug.Log("[ad] unity video");
}
