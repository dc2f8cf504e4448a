// Stand-in for the ad network: DisplayAd shows nothing; it writes one line where an interstitial
// would show, unless the player removed ads.
using UnityEngine;

public class AdsManager : SingeltonBase<AdsManager>
{
    public void DisplayAd()
    {
        if (!UserPrefs.isAdsRemoved)
        {
            Debug.Log("Ad stand-in: an interstitial would show here");
        }
    }
}
