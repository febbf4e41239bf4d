// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): an ad loads on the next frame, and a
// shown interstitial is dismissed by the viewer at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }
    public enum Gender { Unknown, Male, Female }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// Each builder call ignores its argument here, unlike the SDK's builder, which adds it
            /// to the request.
            /// </summary>
            public Builder AddTestDevice(string deviceId) { return this; }
            public Builder AddKeyword(string keyword) { return this; }
            public Builder SetGender(Gender gender) { return this; }
            public Builder SetBirthday(DateTime birthday) { return this; }
            public Builder TagForChildDirectedTreatment(bool tag) { return this; }
            public Builder AddExtra(string key, string value) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    /// <summary>The six events and the load that a banner and an interstitial share.</summary>
    public abstract class AdView
    {
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        protected bool loaded;
        protected abstract string Kind { get; }

        /// <summary>
        /// A load here always succeeds on the next frame and AdFailedToLoad is never raised; with
        /// the real SDK a load goes over the network and can fail.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            UnityPlayer.Later(() =>
            {
                loaded = true;
                Debug.Log("AdMob: " + Kind + " loaded");
                if (AdLoaded != null) AdLoaded(this, EventArgs.Empty);
            });
        }

        protected void Viewed()
        {
            if (AdOpened != null) AdOpened(this, EventArgs.Empty);
            Debug.Log("AdMob: " + Kind + " dismissed");
            if (AdClosing != null) AdClosing(this, EventArgs.Empty);
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }
    }

    public class BannerView : AdView
    {
        readonly AdPosition position;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }
        protected override string Kind { get { return "banner"; } }
        public void Show() { Debug.Log("AdMob: banner shown at the " + position); }
        public void Hide() { Debug.Log("AdMob: banner hidden"); }
    }

    public class InterstitialAd : AdView
    {
        public InterstitialAd(string adUnitId) { }
        protected override string Kind { get { return "interstitial"; } }
        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Debug.Log("AdMob: interstitial shown");
            Viewed();
        }
    }
}
