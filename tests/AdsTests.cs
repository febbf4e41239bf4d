/*
 * Drives the ad object through the shared GameTest harness and checks what it does by the lines it
 * prints, the callback text it sets and the prefs it changes. The first class runs after the first
 * frame, so the services have already started. The second class passes false to the base
 * constructor, so its call is made before any service starts.
 */
using UnityEngine;
using Xunit;

/// <summary>GoogleMobileAdsImplement, over the stand-in ad services.</summary>
public class AdsTests : GameTest
{
    [Fact]
    public void OneAdServiceSurvivesSceneLoadsAndStartsTheServices()
    {
        Assert.Contains("AdMob: interstitial loaded", Said);
        Assert.Contains("AdMob: banner loaded", Said);
        Assert.Contains("Heyzap: started", Said);
        Assert.Contains("Unity Ads: initialised", Said);
        // Going to level 1 and back to the menu scene must keep this same instance, and the round
        // trip prints the Ads line only once.
        var ads = Live<GoogleMobileAdsImplement>();
        string said = Play(1) + Run("GameUI.GamePlayUI menu", "wait 1", "show");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Same(ads, Live<GoogleMobileAdsImplement>());
        Assert.Equal(1, Count(said, "\nAds\n"));
        Assert.Equal(1, Count(Said, "Heyzap: started"));
    }

    [Fact]
    public void InterstitialShowsWhenLoadedOrStartsALoadAndReloadsAfterClosing()
    {
        var ads = Live<GoogleMobileAdsImplement>();
        // The first of these two calls shows the loaded interstitial, and its close event starts a
        // reload. The second finds none ready and starts a load, so the wait sees two loads.
        ads.ShowInterstitial();
        ads.ShowInterstitial();
        string said = Run("wait 0.1");
        Assert.Contains("AdMob: interstitial shown", Said);
        Assert.Contains("Admob- HandleInterstitialClosed event received", Said);
        Assert.Contains("Admob- Interstitial is not ready yet.", Said);
        Assert.Equal(2, Count(said, "AdMob: interstitial loaded"));
        Assert.Contains("AdMob: banner shown", Run("GoogleMobileAdsImplement.ShowBanner"));
        Assert.Contains("AdMob: banner hidden", Run("GoogleMobileAdsImplement.HideBanner"));
    }

    [Fact]
    public void RewardedVideoPaysOnTheAwardPanel()
    {
        // A rewarded video adds 500 coins, so 1200 becomes 1700.
        Assert.Contains("video shown in rewardedVideo\n", Run("set TotalCoins 1200", "GoogleMobileAdsImplement.showUnityAdRewarded"));
        Assert.Equal("Great! You have +500 Coins reward!", TextOf("CallBacks"));
        Assert.Equal(1700, Pref("TotalCoins"));
        Run("GoogleMobileAdsImplement.GetReward");
        Assert.False(Shown("AwardPanel"));
    }

    [Fact]
    public void OtherAdCallsReachTheirServices()
    {
        Assert.Contains("Unity Ads: video shown in defaultZone", Run("GoogleMobileAdsImplement.ShowUnityAds"));
        Assert.Contains("Heyzap: interstitial shown", Run("GoogleMobileAdsImplement.ShowHeyzApp"));
        Run("GoogleMobileAdsImplement.IncentivizedHeyApp");
        // The text gathers one note for each callback, in the order shown, hidden, completed.
        Assert.Equal(" HeyzapAds show! HeyzapAds hide! incentivized_result_complete!", Live<GoogleMobileAdsImplement>().CallBacks.text);
        Assert.Contains("Heyzap: video shown", Run("GoogleMobileAdsImplement.HZVidoAdsShow"));
        // A second video call straight after the first prints nothing from that service.
        Assert.DoesNotContain("Heyzap", Run("GoogleMobileAdsImplement.HZVidoAdsShow"));
    }

    [Fact]
    public void NoAdsSkipsTheHeyzapAds()
    {
        Assert.DoesNotContain("Heyzap", Run("set NoAds true", "GoogleMobileAdsImplement.ShowHeyzApp", "GoogleMobileAdsImplement.IncentivizedHeyApp"));
        Assert.Equal("", Live<GoogleMobileAdsImplement>().CallBacks.text);
    }
}

/// <summary>Before the first frame no ad service has started.</summary>
public class AdsBeforeStartTests : GameTest
{
    public AdsBeforeStartTests() : base(false) { }

    [Fact]
    public void RewardedVideoSaysWhenNoVideoIsReady()
    {
        // With nothing started, no video is ready, so the message says so and no coins are paid.
        Live<GoogleMobileAdsImplement>().showUnityAdRewarded();
        Assert.Equal("Sorry ! Video is not available yet! try again in a moment!", TextOf("CallBacks"));
        Assert.Equal(0, Pref("TotalCoins"));
    }
}
