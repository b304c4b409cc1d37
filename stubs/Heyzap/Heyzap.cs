// Stand-in for the Heyzap ad SDK: its calls print. No ad network is reachable here, so a fetch answers the
// display listener with "fetch_failed"; the back button is never taken by an ad.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) { Console.WriteLine("heyzap: Start({0}, {1})", publisherId, options); }
        public static void ShowMediationTestSuite() { Console.WriteLine("heyzap: ShowMediationTestSuite()"); }
        public static bool OnBackPressed() { Console.WriteLine("heyzap: OnBackPressed()"); return false; }
    }

    public static class HZVideoAd
    {
        public delegate void AdDisplayListener(string state, string tag);
        private static AdDisplayListener listener;
        public static void SetDisplayListener(AdDisplayListener l) { listener = l; }
        public static void Fetch()
        {
            Console.WriteLine("heyzap: HZVideoAd.Fetch()");
            // The listener runs inside Fetch, before Fetch returns, whereas the Heyzap SDK reports
            // a fetch result later through its listener.
            listener?.Invoke("fetch_failed", "");
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);
        private static AdDisplayListener listener;
        public static void SetDisplayListener(AdDisplayListener l) { listener = l; }
        public static void Fetch()
        {
            Console.WriteLine("heyzap: HZIncentivizedAd.Fetch()");
            listener?.Invoke("fetch_failed", "");
        }
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_BOTTOM = "bottom";
        public string Position;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options) { Console.WriteLine("heyzap: HZBannerAd.ShowWithOptions({0})", options.Position); }
        public static void Hide() { Console.WriteLine("heyzap: HZBannerAd.Hide()"); }
        public static void Destroy() { Console.WriteLine("heyzap: HZBannerAd.Destroy()"); }
    }
}
