// Stand-in for the AdMob ad network: it keeps whether the banner is shown, and plays a rewarded
// video at once, reporting it watched. No ad is fetched or shown.
using System;

namespace GoogleMobileAds
{
    public static class AdNetwork
    {
        public static bool BannerShown { get; private set; }

        internal static void Reset() => BannerShown = false;

        public static void ShowBanner() => BannerShown = true;
        public static void HideBanner() => BannerShown = false;

        public static void ShowRewardedVideo(Action onWatched)
        {
            UnityEngine.Debug.Log("AdNetwork: rewarded video watched");
            onWatched();
        }
    }
}
