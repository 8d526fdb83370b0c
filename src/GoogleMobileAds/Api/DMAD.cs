/*
 * Drives ad display for a game from one persistent MonoBehaviour, using Google Mobile Ads for a
 * banner, two interstitial slots and a rewarded video, plus Unity Ads, AdColony and Chartboost.
 * Awake parses an API level from the OS string and makes the first instance the shared one.
 * initializeAds sets up the Google ads only when that level is below 26, while Unity Ads, AdColony
 * and the start banner are set up at every level. The public show calls start a short coroutine
 * that shows a loaded interstitial and then requests a replacement, and most steps report an
 * analytics event through LogEvent. Shared state includes the loaded ad objects, a retry counter
 * for the rewarded video, and the last scene number, which later click events reuse.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class DMAD : MonoBehaviour {
    /// <summary>
    /// Shared instance, set either by the first Awake or lazily by the Instance getter.
    /// </summary>
    private static DMAD instance;
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private InterstitialAd interstitialDirect;
	/// <summary>
	/// Assigned only inside initializeAds when apiLevel is below 26, so it stays null on higher
	/// levels; ShowRewardBasedVideo checks the same condition before using it.
	/// </summary>
	private RewardBasedVideoAd rewardBasedVideo;

    [Header("Norbevio Mediation 3.1")]
    public bool isHideAds;
	/// <summary>
	/// In test mode each request method logs its ad ID, and createAdRequest adds extra test
	/// devices.
	/// </summary>
	public bool isTestAds;
	public AdPosition bannerPosition;
	public GameAccount gameAccount;
	GameObject noAd;
	/// <summary>
	/// Stays 0 when parsing fails, and 0 is below 26, so the Google ads are then set up.
	/// </summary>
	int apiLevel;

    [HideInInspector]
    public string unityAdID;
    public string adColonyAppID;
    public string adColonyZoneID;
    /// <summary>
    /// Passed only to AdColony.Ads.Configure; every AdColony request in this class names
    /// adColonyZoneID, except the expiring callback, which reuses the expiring ad's own zone.
    /// </summary>
    public string adColonyZoneID2;

    [Header("Google Play IDs")]
    public string gPappId = string.Empty;
    public string gPBannerID = string.Empty;
    public string gPInterstitialID = string.Empty;
    public string gPCrossPromoID = string.Empty;
    public string gPRewardedID = string.Empty;
    [Space(10)]
    public string bundleIdentifier = string.Empty;

    [Header("iOS Ad IDs")]
    public string iOSappId = string.Empty;
	public string iOSBannerID = string.Empty;
	public string iOSInterstitialID = string.Empty;
	public string iOSCrossPromoID = string.Empty;
    public string iOSRewardedID = string.Empty;
    [Space(10)]
    public string iOSGameURL = string.Empty;
    [Space(10)]
    public bool showBannerOnStart = true;
    /// <summary>
    /// RequestBanner maps this value to the matching AdSize.
    /// </summary>
    public BannerType admobBannerType = BannerType.SMART_BANNER; 

    /// <summary>
    /// Set when showAd actually shows the matching slot; RetryInterstitial requests that slot again
    /// and clears its flag.
    /// </summary>
    bool isInterShow;
    bool isCPShow;

	int interRetry;
	/// <summary>
	/// Counts re-requests made by the rewarded-video failure and opening handlers, which stop at
	/// 10; a successful load or a call to ShowRewardBasedVideo sets it back to 0.
	/// </summary>
	int rewardedRetry;

    /// <summary>
    /// Written by ShowInterstitial and ShowCrossPromotion after they start the coroutine; because
    /// showAd first waits 0.3 seconds, its AdShown_Scene_ event still sees the new value.
    /// </summary>
    string sceneNumber = string.Empty;

	/// <summary>
	/// Lazily finds a DMAD already in the scene and marks it persistent; returns null if there is
	/// none.
	/// </summary>
	public static DMAD Instance{
		get{
			if (instance == null) 
			{
				instance = FindObjectOfType<DMAD> ();
				if (instance && instance.gameObject)
				{
					DontDestroyOnLoad (instance.gameObject);
				}
			}
			return instance;
		}
	}

	void Awake(){
		// Reads the three characters after the first '-' in the OS string as the API level. For
		// example, "Android OS 9 / API-28 (...)" yields "28 ", which int.TryParse accepts as 28. With
		// no '-', IndexOf gives -1, so parsing starts at index 0, and non-numeric text leaves
		// apiLevel at 0.
		int.TryParse(SystemInfo.operatingSystem.Substring(SystemInfo.operatingSystem.IndexOf("-") + 1,3), out apiLevel);
		// A later copy in another scene finds instance already set and destroys its own
		// GameObject, so one object survives scene loads. The inner else covers the case where the
		// Instance getter stored this object before its own Awake ran, so it still gets
		// initialized.
		if (instance == null) {
			instance = this;
            initializeAds();
			DontDestroyOnLoad (this);
		} else {
            Debug.Log("DMAD: Instance not null");
			if (this != instance) {
                Debug.Log("DMAD: != instance");
                Destroy (gameObject);
			} else {
				instance = this;
                initializeAds();
                DontDestroyOnLoad (this);
			}
		}
	}

    private void initializeAds() {
        // With the example level 28 nothing in this block runs, leaving interstitial,
        // interstitialDirect and rewardBasedVideo null and the showAd branches skipped.
        if (apiLevel < 26) {
            MobileAds.SetiOSAppPauseOnBackground(true);
            MobileAds.Initialize(gPappId);

            // Initialize RewardBasedVideoAd.
            rewardBasedVideo = RewardBasedVideoAd.Instance;

            rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
            rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
            rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
            rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
            rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
            rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
            rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

            RequestInterstitial ();
			RequestCrossPromo ();
			RequestRewardBasedVideo ();
		}
        // Unity Ads, AdColony and the start banner are set up on every API level, outside the
        // apiLevel check.
        Advertisement.Initialize (unityAdID);
        ConfigureAds ();
        if (showBannerOnStart)
            RequestBanner ();
    }
	public void LogScreen(string title)
	{
		if (!isHideAds) {
		}
	}

	private void RequestBanner()
	{

        if (isTestAds)
        {
            Debug.Log("Banner ID: " + gPBannerID);
        }
 
        LogEvent ("BannerReqested");
		// prepare and load the ad

		if (gPBannerID != string.Empty && !isHideAds) {
            // Picks the banner size; the same ID and bannerPosition are used for every size.
            switch (admobBannerType)
            {
            case BannerType.BANNER:
                    bannerView = new BannerView(gPBannerID, AdSize.Banner, bannerPosition);
                break;
                case BannerType.IAB_BANNER:
                    bannerView = new BannerView(gPBannerID, AdSize.IABBanner, bannerPosition);
                break;
                case BannerType.LEADERBOARD:
                    bannerView = new BannerView(gPBannerID, AdSize.Leaderboard, bannerPosition);
                break;
                case BannerType.MEDIUM_RECTANGLE:
                    bannerView = new BannerView(gPBannerID, AdSize.MediumRectangle, bannerPosition);
                break;
                case BannerType.SMART_BANNER:
                    bannerView = new BannerView(gPBannerID, AdSize.SmartBanner, bannerPosition);
                break;
            }


            // Called when an ad request has successfully loaded.
			bannerView.OnAdLoaded += HandleAdLoaded;
			// Called when an ad request failed to load.
			bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
			bannerView.OnAdOpening += HandleAdOpened;
			// Called when the user returned from the app after an ad click.
			bannerView.OnAdClosed += HandleAdClosed;
			// Called when the ad click caused the user to leave the application.
			bannerView.OnAdLeavingApplication += HandleAdLeftApplication;



			// Create an empty ad request.
			bannerView.LoadAd (createAdRequest());
			// Show is called right after LoadAd, so the banner appears whenever its load
			// completes.
			bannerView.Show ();

		}
	}

	/// <summary>
	/// Hides the banner but keeps it, so a later ShowBanner shows it again rather than requesting
	/// a new banner.
	/// </summary>
	public void HideBanner()
	{
		if (bannerView != null) {
			bannerView.Hide();
		}
	}
	/// <summary>
	/// Reuses an existing banner; otherwise RequestBanner creates one, which does nothing while the
	/// banner ID is empty or isHideAds is set.
	/// </summary>
	public void ShowBanner()
	{
		if (bannerView != null) {
			bannerView.Show ();
            Instance.LogEvent ("BannerShown");
		} else {
			RequestBanner ();
		}
	}

	private void RequestInterstitial()
	{
        if (isTestAds)
        {
            Debug.Log("Interstitial ID: " + gPInterstitialID);
        }
        if (gPInterstitialID != string.Empty)
        {
            // Each call creates a new InterstitialAd that replaces the previous one in this field.
            interstitial = new InterstitialAd(gPInterstitialID);
			// Called when an ad request has successfully loaded.
			interstitial.OnAdLoaded += HandleInterstitialLoaded;
			// Called when an ad request failed to load.
			interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
			// Called when an ad is shown.
			interstitial.OnAdOpening += HandleInterstitialOpened;
			// Called when the user returned from the app after an ad click.
			interstitial.OnAdClosed += HandleInterstitialClosed;
			// Called when the ad click caused the user to leave the application.
			interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

            Debug.Log("Request for Interstitial");
            interstitial.LoadAd(createAdRequest());

        } else {
			print ("Provide Interstitial Id");
		}
	}

	/// <summary>
	/// Cross Promotion Direct Section.
	/// </summary>
	private void RequestCrossPromo()
	{
        if (isTestAds)
        {
            Debug.Log("CrossPromo ID: " + gPCrossPromoID);
        }

        if (gPCrossPromoID != string.Empty) 
        {
            // Shares its handlers with the main interstitial, so a click on either slot logs the
            // same AdClicked events.
            interstitialDirect = new InterstitialAd(gPCrossPromoID);

			// Called when an ad request has successfully loaded.
			interstitialDirect.OnAdLoaded += HandleInterstitialLoaded;
			// Called when an ad request failed to load.
			interstitialDirect.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
			// Called when an ad is shown.
			interstitialDirect.OnAdOpening += HandleInterstitialOpened;
			// Called when the user returned from the app after an ad click.
			interstitialDirect.OnAdClosed += HandleInterstitialClosed;
			// Called when the ad click caused the user to leave the application.
			interstitialDirect.OnAdLeavingApplication += HandleInterstitialLeftApplication;

			interstitialDirect.LoadAd (createAdRequest());

            Debug.Log("Request for CrossPromo");
        } else {
			print ("Provide Cross Promotion Id");
		}
	}
	/// <summary>
	/// Requests the reward based video.
	/// </summary>
	private void RequestRewardBasedVideo()
	{
		LogEvent ("RewardedAd_Requested");
        if (isTestAds)
        {
            Debug.Log("RewardBasedVideo ID: " + gPRewardedID);
        }

        if (gPRewardedID != string.Empty) {
			// Relies on rewardBasedVideo having been assigned in initializeAds.
			rewardBasedVideo.LoadAd (createAdRequest(), gPRewardedID);
		}
		else
		{
			print ("Provide Rewarded Video Id");
		}
	}

	/// <summary>
	/// Test mode registers the simulator plus three more test device IDs; otherwise only the
	/// simulator is registered.
	/// </summary>
	private AdRequest createAdRequest()
	{
		if (isTestAds) 
		{
			return new AdRequest.Builder ()
					.AddTestDevice (AdRequest.TestDeviceSimulator).AddTestDevice("TEST_DEVICE_ID_1").AddTestDevice("TEST_DEVICE_ID_2").AddTestDevice("TEST_DEVICE_ID_3")
                .Build ();
		} 
		else 
		{
            return new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator)
                .Build();
        }
	}

	/// <summary>
	/// Takes no scene number, so any AdShown_Scene_ event reuses the last stored sceneNumber.
	/// </summary>
	public void ShowInterstitalNew() {
        StartCoroutine(showAd(1));
        LogEvent("AdRequested");
    }

	public void ShowCrossPromotionNew() {
		StartCoroutine(showAd(2));
		LogEvent("AdRequested");
    }

	/// <summary>
	/// The returned value comes from isShowLoading, not from the ad, because the coroutine shows
	/// the ad only after 0.3 seconds.
	/// </summary>
	public bool ShowInterstitial(string sceneNum)
	{
        StartCoroutine(showAd(1));
        LogEvent("AdRequested_Scene_" + sceneNum);
        LogEvent("AdRequested");
        sceneNumber = sceneNum;
        return isShowLoading();
    }
	/// <summary>
	/// Same as ShowInterstitial, but for the cross-promotion slot (adType 2).
	/// </summary>
	public bool ShowCrossPromotion(string sceneNum)
	{
        StartCoroutine(showAd(2));
        LogEvent("AdRequested_Scene_" + sceneNum);
        LogEvent("AdRequested");
        sceneNumber = sceneNum;
        return isShowLoading();
    }

	/// <summary>
	/// Shows the reward based video.
	/// </summary>
	public void ShowRewardBasedVideo()
	{
        // If the video is not loaded, it is requested again, and the caller has to try again
        // later.
        if (apiLevel < 26 && !isHideAds) {
		if (rewardBasedVideo.IsLoaded()) {
			rewardBasedVideo.Show();
            LogEvent ("RewardedAdShown");
		} else {
			print( "Reward based video ad is not ready yet.");
			RequestRewardBasedVideo();
		}
        }
        // Runs even when nothing was shown, giving the failure handler its full 10 retries back.
        rewardedRetry = 0;
	}
		
	/// <summary>
	/// Requests a fresh ad only for a slot that showAd has marked as shown, then clears that mark.
	/// </summary>
	void RetryInterstitial()
	{
        if (apiLevel<26)
        {
            if (isInterShow)
            {
                RequestInterstitial();
                isInterShow = false;
            }
            if (isCPShow)
            {
                RequestCrossPromo();
                isCPShow = false;
            }
        }
	}

	/// <summary>
	/// Returns an empty string for any GameAccount value other than the three checked here.
	/// </summary>
	public string ShowMoreFun()
	{
		string returnString = string.Empty;
		if (gameAccount == GameAccount.SYNELIO) 
		{
			returnString = "market://search?q=oxoapps&c=apps";
		} 
		else if (gameAccount == GameAccount.NORBEVIO) 
		{
			returnString = "market://search?q=NorbeVio&c=apps";
		} 
		else if (gameAccount == GameAccount.SYNELIO3D) 
		{
			returnString = "market://search?q=SYNELIO+3D+Studio+-+Free+Action+and+Simulator+Games&c=apps";
		}
		LogEvent ("MoreFunBtnPressed");
        return returnString;
    }

	public string ShowRateUs()
	{
        // An empty bundleIdentifier gives just the URI prefix.
        string returnString = "market://details?id=" + bundleIdentifier;
        LogEvent("RateUsBtnPressed");

        return returnString;
    }

    #region Banner callback handlers

    public void HandleAdLoaded (object sender, EventArgs args)
	{
		print ("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print ("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened (object sender, EventArgs args)
	{
		print ("HandleAdOpened event received");
	}

	void HandleAdClosing (object sender, EventArgs args)
	{
		print ("HandleAdClosing event received");
	}

	public void HandleAdClosed (object sender, EventArgs args)
	{
		print ("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		print ("HandleAdLeftApplication event received");
		// For a banner, leaving the app after a click is what gets counted as BannerClicked.
		LogEvent ("BannerClicked");
	}

	#endregion

	#region Interstitial callback handlers

	
	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		print ("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print ("HandleInterstitialFailedToLoad event received with message: " + args.Message);

	}

	public void HandleInterstitialOpened (object sender, EventArgs args)
	{
		print ("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing (object sender, EventArgs args)
	{
		print ("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		print ("HandleInterstitialClosed event received");

	}

	public void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		print ("HandleInterstitialLeftApplication event received");
        // Uses the sceneNumber stored by the most recent ShowInterstitial or ShowCrossPromotion
        // call.
        LogEvent ("AdClicked_Scene_" + sceneNumber);
        LogEvent("AdClicked");
    }

    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        // A successful load restores the full retry budget.
        rewardedRetry = 0;
        print("HandleRewardBasedVideoLoaded event received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
		// Starting at 0, the first failure raises the counter to 1 and requests again. After the
		// tenth failure the counter is 10, so no more requests are made until a load succeeds or
		// ShowRewardBasedVideo resets it.
		if (rewardedRetry < 10) 
		{
			rewardedRetry++;
			RequestRewardBasedVideo ();
		} 
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");

		// Opening a video also preloads the next one, using up the same 10-retry budget that
		// failed loads use.
		if (rewardedRetry < 10) 
		{
			rewardedRetry++;
			RequestRewardBasedVideo ();
		} 
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Only logs the reward; nothing is granted in this handler.
        string type = args.Type;
        double amount = args.Amount;
        print(
            "Ad HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " Test Coins" + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
        LogEvent("RewardedAdClicked");
    }

    #endregion

    /// <summary>
    /// adType 1 is the main interstitial and adType 2 is cross promotion; any other value only
    /// resets interRetry. Each branch requests a new ad whether or not one was shown.
    /// </summary>
    IEnumerator showAd(int adType)
    {
        yield return new WaitForSeconds(0.3f);

        if (adType == 2)
        {
            if (!isHideAds && apiLevel < 26)
            {
                if (interstitialDirect != null && interstitialDirect.IsLoaded())
                {
                    print("interstitialDirect.IsLoaded");
                    interstitialDirect.Show();
                    isCPShow = true;
                    LogEvent("AdShown_Scene_" + sceneNumber);
                    LogEvent("AdShown");
                }
                // Runs after Show, so this field points at a newly loading ad while the shown one
                // is still on screen.
                RequestCrossPromo();
            }
        }
        else if (adType == 1)
        {
            if (!isHideAds && apiLevel < 26)
            {

                if (interstitial != null && interstitial.IsLoaded())
                {
                    interstitial.Show();
                    isInterShow = true;
                    LogEvent("AdShown_Scene_" + sceneNumber);
                    LogEvent("AdShown");

                }
                RequestInterstitial();
            }
        }


        interRetry = 0;

    }

	/// <summary>
	/// Tries the networks in fixed order: Unity Ads if ready, then a cached Chartboost
	/// interstitial, then the held AdColony ad. If none of these is available, it requests an
	/// AdColony ad for a later call.
	/// </summary>
	void CallNativeAds()
	{
        if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			// Unity Ads is initialized again right after each show.
			Advertisement.Initialize (unityAdID);
		} else if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {

			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		}
        else if (_ad != null)
        {
            print("adcolony showing");
            AdColony.Ads.ShowAd(_ad);
        }
        else
        {
            print("ad null");
            AdColony.Ads.RequestInterstitialAd(adColonyZoneID, null);
        }
	}
	public bool isShowLoading()
	{
		// The remote setting defaults to 1; only the value 0 makes this return false.
		int adShowLoading = RemoteSettings.GetInt ("IsAdLoadingActive", 1);
		if (adShowLoading == 0) {
			return false;
		}
		return true;
	}
	public void LogEvent(string eventString)
	{
		// Each event name is sent as an analytics custom event with no parameters.
		UnityEngine.Analytics.Analytics.CustomEvent(eventString);
    }
	public int getRateUsFrequency()
	{
		// Falls back to 4 when the remote setting is absent.
		return RemoteSettings.GetInt ("ShowRateUsAfterTimes", 4);
	}

    #region AdColony


    /// <summary>
    /// Keeps _ad up to date. An expiring ad is re-requested in its own zone, while a closed or
    /// clicked ad triggers a request in the first zone.
    /// </summary>
    void RegisterForAdsCallbacks()
    {
        // Ad object which is available on callback
        AdColony.Ads.OnRequestInterstitial += (AdColony.InterstitialAd ad) => {
            _ad = ad;
        };

        // Ad object which is available on callback
        AdColony.Ads.OnExpiring += (AdColony.InterstitialAd ad) => {
            AdColony.Ads.RequestInterstitialAd(ad.ZoneId, null);
        };

        //Ad object which is available on callback
        AdColony.Ads.OnClosed += (AdColony.InterstitialAd ad) => {
            AdColony.Ads.RequestInterstitialAd(adColonyZoneID, null);
        };

        //Ad object which is available on callback
        AdColony.Ads.OnClicked += (AdColony.InterstitialAd ad) => {
            AdColony.Ads.RequestInterstitialAd(adColonyZoneID, null);
        };
    }

    /// <summary>
    /// Runs once per initializeAds and is the only caller of RegisterForAdsCallbacks, so the
    /// AdColony callbacks are added once per initialization.
    /// </summary>
    void ConfigureAds()
    {
        // Set app options and request ad on session start
        AdColony.AppOptions appOptions = new AdColony.AppOptions();
        appOptions.UserId = "foo";
        appOptions.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;

        // zone ID's live in a app_zone string array
        string[] zoneIdArray = new string[]{ adColonyZoneID, adColonyZoneID2 };

        // Configure AdColony with the app id, the app options as well as all the zone ID's
        // set up AdColony to be ready to serve ads and also add metadata related to the user
        AdColony.Ads.Configure(adColonyAppID, appOptions, zoneIdArray);
        // Starts the first AdColony load before any show call needs it.
        AdColony.Ads.RequestInterstitialAd(adColonyZoneID, null);

        // Setup callbacks for events when we request, receive, are presented and are closed with interstitials
        RegisterForAdsCallbacks();
    }
    /// <summary>
    /// Latest AdColony interstitial delivered through OnRequestInterstitial; null until the first
    /// one arrives.
    /// </summary>
    AdColony.InterstitialAd _ad;
    #endregion
    /// <summary>
    /// Shows Chartboost only, and only if an interstitial is cached at the default location.
    /// </summary>
    public void DirectShowCP()
    {
        if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default))
        {
            ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        }
    }

    /// <summary>
    /// Same as the last two steps of CallNativeAds: shows the held AdColony ad, or requests one if
    /// none is held.
    /// </summary>
    public void showAdColony()
    {
        print("ad show");
        if (_ad != null)
        {
            print("adcolony showing");
            AdColony.Ads.ShowAd(_ad);
        }
        else
        {
            print("ad null");
            AdColony.Ads.RequestInterstitialAd(adColonyZoneID, null);
        }
    }
    /// <summary>
    /// When Unity Ads is not ready it initializes instead of showing, so a later call is needed to
    /// show anything.
    /// </summary>
    public void showUnityAds()
    {
        if (!Advertisement.IsReady())
        {
            Advertisement.Initialize(unityAdID);
        }
        else
        {
            Advertisement.Show();
        }
    }
}
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Carries the failure text that the Handle...FailedToLoad methods print through Message.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs()
        {
        }

        public string Message { get; set; }
    }
}
