using UnityEngine;
using System;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Heyzap;
using UnityEngine.Advertisements;


/// <summary>
/// Owns the AdMob banner and interstitial and wraps the Heyzap and Unity Ads calls. Only one
/// instance persists across scenes.
/// </summary>
public class GoogleMobileAdsImplement : MonoBehaviour
{
    #region UNITY MONOBEHAVIOR METHODS
	private static bool objCreated = false;
	 public Text CallBacks;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	void Awake()
	{
		// The first instance survives scene loads and sets the static flag. Any later copy
		// destroys itself, including one in a menu scene loaded again. The flag is never cleared.
		if (!objCreated){DontDestroyOnLoad(gameObject);objCreated = true;}
    else { Destroy (gameObject);}
	}
    void Start()
    {
		// Both AdMob ads are requested at start, so ShowInterstitial and ShowBanner can find them
		// loaded.
		RequestInterstitial();
		RequestBanner ();
		
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		HZIncentivizedAd.fetch();
		HZVideoAd.Fetch();

		// The guard skips a second Initialize call.
		if (!Advertisement.isInitialized) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
			Advertisement.allowPrecache = true;
				}
    }
	public GameObject AwardPanel;
 public void GetReward()
	{
		AwardPanel.SetActive (false);
	}


	public string adBackgroundColor = "9B30FF";

	public void ShowUnityAds()
		{
		Advertisement.Show("defaultZone");
		}

	/// <summary>
	/// Shows a rewarded Unity ad and reports every outcome on AwardPanel. When the ad is not ready,
	/// only the panel message appears.
	/// </summary>
	public void showUnityAdRewarded()
		{ if(Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show("rewardedVideo", new ShowOptions
			{
				
				resultCallback = result =>
				{
					// The result is compared by its enum name, and only Finished adds coins. An
					// unset TotalCoins reads as 0, so a first reward gives 500 and a balance of
					// 1200 becomes 1700.
					if (result.ToString() == "Finished"){
						CallBacks.text = "Great! You have +500 Coins reward!";
						AwardPanel.SetActive (true);
						PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 500);												}
					
					if (result.ToString() == "Skipped"){
						CallBacks.text = "Sorry ! You have Skipped video! Try again!";
						AwardPanel.SetActive (true);
						
					}
					
					if (result.ToString() == "Failed"){
						CallBacks.text = "Sorry ! Check your internet connection!";
						AwardPanel.SetActive (true);
						
					}
					
				}
			});
		}else { CallBacks.text = "Sorry ! Video is not available yet! try again in a moment!"; AwardPanel.SetActive (true);}}
		
	public void ShowHeyzApp()
		{
		
		// Skipped only when NoAds holds exactly "true". Any other value, including an unset key,
		// lets the ad show.
		if(PlayerPrefs.GetString("NoAds") == "true")return;
		HZInterstitialAd.show();
		
		}
	public void HZVidoAdsShow()
		{
			// Shows nothing when no video is available. No new fetch is started here.
			if(HZVideoAd.IsAvailable()){HZVideoAd.Show ();}

		}

	public void IncentivizedHeyApp()

			{
			if(PlayerPrefs.GetString("NoAds") == "true")return;
				Debug.Log("HeyzapAds Pressed button");
				if(HZIncentivizedAd.isAvailable()){
					HZIncentivizedAd.show();

					// Each state appends to CallBacks.text instead of replacing it. Messages pile
					// up until another method overwrites the text.
					HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
						if (adState.Equals("show")) {
							Debug.Log("HeyzapAds show");
							CallBacks.text = CallBacks.text + " HeyzapAds show!";
							// Called when the ad is shown.
						}
						if (adState.Equals("hide")) {
							Debug.Log(" HeyzapAds hide");
							CallBacks.text = CallBacks.text + " HeyzapAds hide!";
							// Called when the ad is closed.
						}
						if (adState.Equals("click")) {
							Debug.Log(" HeyzapAds click");
							// Called when the ad is clicked.
						}
						if (adState.Equals("failed")) {
							Debug.Log(" HeyzapAds failed");
							// Called when the ad fails to show.
						}
						if (adState.Equals("available")) {
							Debug.Log(" HeyzapAds available");
							// Called when an ad has been fetched and is available to be shown.
						}
						if (adState.Equals("fetched_failed")) {
							Debug.Log("HeyzapAds fetched_failed");
							// Called when the ad fails to fetch.
						}
						if (adState.Equals("incentivized_result_complete")) {
							Debug.Log("HeyzapAds incentivized_result_complete");
							CallBacks.text = CallBacks.text + " incentivized_result_complete!";
							// Called when the user has watched an incentivized ad to completion.
						}
						if (adState.Equals("incentivized_result_incomplete")) {
							Debug.Log(" HeyzapAds result incomplete");
							CallBacks.text = CallBacks.text + " incentivized_result_incomplete!";
							// Called when the user has not watched an incentivized ad to completion.
						}
					};
					HZIncentivizedAd.setDisplayListener(listener);
				}

				// Runs whether or not an ad was shown, which queues the next incentivized ad.
				HZIncentivizedAd.fetch();


				}

    /// <summary>
    /// When the interstitial is not loaded, this call only starts a new load. The ad can appear on
    /// a later call.
    /// </summary>
    public void ShowInterstitial()
    {
		
		if (this.interstitial.IsLoaded()) {
			print("Admob- Showing Interstitial Ad");
			this.interstitial.Show ();
		} else {
			print("Admob- Interstitial is not ready yet.");
			interstitial.LoadAd(createAdRequest());

			
		}

    }

   

	public void ShowBanner()
		{
	


				bannerView.Show ();
		}
	public void HideBanner()
		{
			print ("Admob- Hide Banner Ad");
		// bannerView is null until RequestBanner runs in Start, so hiding before that does
		// nothing.
		if (bannerView != null) {
						bannerView.Hide ();
				}
		}
    /// <summary>
    /// Create and load a banner ad.
    /// </summary>
    private void RequestBanner()
    {
		
		string adUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
		// A smart banner spans the screen width and is placed at the bottom.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Called when an ad request has successfully loaded.
        this.bannerView.AdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
        // Called when an ad is clicked.
        this.bannerView.AdOpened += this.HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        this.bannerView.AdClosing += this.HandleAdClosing;
        // Called when the ad is closed.
        this.bannerView.AdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.bannerView.AdLeftApplication += HandleAdLeftApplication;
        // Load the banner with the request.
        this.bannerView.LoadAd(createAdRequest());
    }

    /// <summary>
    /// Create and load an interstitial ad.
    /// </summary>
    private void RequestInterstitial()
    {
		
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
		interstitial = new InterstitialAd (adUnitId);
        // Called when an ad request has successfully loaded.
        this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        this.interstitial.AdOpened += this.HandleInterstitialOpened;
        // Called when the ad is closing.
        this.interstitial.AdClosing += this.HandleInterstitialClosing;
        // Called when the ad is closed.
        this.interstitial.AdClosed += this.HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;
        // Load the interstitial with the request.
        this.interstitial.LoadAd(createAdRequest());
    }

    #endregion

    #region HELPER METHODS

    /// <summary>
    /// Creates an AdRequest with all the common targeting values.
    /// See http://goo.gl/QQZpk to learn more about each targeting value.
    /// </summary>
	private AdRequest createAdRequest() {
		// Builds a fresh request for every load. Both the banner and the interstitial get the same
		// targeting and the adBackgroundColor extra.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", adBackgroundColor)
				.Build();
	}

    #endregion

    #region BANNER CALLBACK METHODS
    public void HandleAdLoaded(object sender, EventArgs args)
    {
		print("Admob- HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
		print("Admob- HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
		print("Admob- HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
		print("Admob- HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
		print("Admob- HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
		print("Admob- HandleAdLeftApplication event received");
    }
    #endregion
    #region INTERSTITIAL CALLBACK METHODS

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
		print("Admob- HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
		print("Admob- HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
		print("Admob- HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
		print("Admob- HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
		print("Admob- HandleInterstitialClosed event received");
		// Reloads the same InterstitialAd after each close, so the next ShowInterstitial can find
		// it loaded.
		interstitial.LoadAd (createAdRequest());
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
		print("Admob- HandleInterstitialLeftApplication event received");
    }
    #endregion
}
