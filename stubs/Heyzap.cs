// Stand-in for the Heyzap ad service: a fetched ad is available until shown, and an
// incentivized ad's display listener hears its events on the next frame.
namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void start(string publisherId, int options) { UnityEngine.Debug.Log("Heyzap: started"); }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);
        static bool available;
        static AdDisplayListener listener;

        /// <summary>
        /// A fetch here makes an ad available at once and never fails, unlike Heyzap, whose fetch
        /// loads an ad over the network.
        /// </summary>
        public static void fetch() { available = true; }
        public static bool isAvailable() { return available; }
        public static void setDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static void show()
        {
            if (!available) return;
            available = false;
            UnityEngine.Debug.Log("Heyzap: incentivized video shown");
            UnityEngine.UnityPlayer.Later(() =>
            {
                foreach (var state in new[] { "show", "hide", "incentivized_result_complete" })
                    if (listener != null) listener(state, "");
            });
        }

        internal static void Reset() { available = false; listener = null; }
    }

    public static class HZVideoAd
    {
        static bool available;

        public static void Fetch() { available = true; }
        public static bool IsAvailable() { return available; }

        public static void Show()
        {
            available = false;
            UnityEngine.Debug.Log("Heyzap: video shown");
        }

        internal static void Reset() { available = false; }
    }

    public static class HZInterstitialAd
    {
        public static void show() { UnityEngine.Debug.Log("Heyzap: interstitial shown"); }
    }
}
