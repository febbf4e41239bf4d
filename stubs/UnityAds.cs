// Stand-in for the Unity Ads service (UnityEngine.Advertisements): a zone is ready once the
// service is initialised, and a shown video is watched to its end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static bool allowPrecache { get; set; }

        public static void Initialize(string appId)
        {
            isInitialized = true;
            Debug.Log("Unity Ads: initialised");
        }

        public static bool IsReady(string zoneId) { return isInitialized; }

        public static void Show(string zoneId) { Show(zoneId, null); }

        public static void Show(string zoneId, ShowOptions options)
        {
            if (!IsReady(zoneId))
            {
                Debug.Log("Unity Ads: no ad ready in " + zoneId);
                return;
            }
            Debug.Log("Unity Ads: video shown in " + zoneId);
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }

        internal static void Reset() { isInitialized = allowPrecache = false; }
    }
}
