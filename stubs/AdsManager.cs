// Stand-in for the ad plug-in (banner and AdMob, Leadbolt and Heyzap interstitials). No network:
// each request is logged and kept in requests, in order, for a run to read.
using System.Collections.Generic;
using UnityEngine;

public static class AdsManager
{
    public static readonly List<string> requests = new List<string>();

    static void Ask(string ad)
    {
        requests.Add(ad);
        Debug.Log("ad asked for: " + ad);
    }

    public static void ShowBanner() => Ask("Banner");
    public static void ShowAdmobInterstitial() => Ask("AdmobInterstitial");
    public static void ShowLeadboltInterstial() => Ask("LeadboltInterstitial");
    public static void ShowHeyzapInterstitial() => Ask("HeyzapInterstitial");
}
