// Plain stand-ins for the ad and share services (Unity Ads, Heyzap, the game's AdsManager and
// SocialNetworks): no ad network is reached, each call prints what it was asked to show or share.
// No ad is ever ready unless a test sets Advertisement.Ready or HZVideoAd.Available.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool Ready;
        public static bool IsReady() => Ready;

        public static void Show(string placement, ShowOptions options)
        {
            Console.WriteLine("Unity ad " + (placement ?? "default zone"));
            options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace Heyzap
{
    public static class HZVideoAd
    {
        public static bool Available;
        public static bool IsAvailable() => Available;
        public static void Show() => Console.WriteLine("Heyzap video");
    }
}

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public void showBanner() => Console.WriteLine("Banner ad");
    public void ShowInterstitail() => Console.WriteLine("Interstitial ad");
    public void ShowUnityADS() => Console.WriteLine("Unity ad");
}

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => Console.WriteLine("Share " + title + " " + url);
}
