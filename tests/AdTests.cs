using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : Host
{
    [Fact]
    public void AdsStartEveryNetworkOnceBelowApiLevel26()
    {
        // The expected requests are the interstitial and cross-promotion IDs that Host.Ads set,
        // each asked for once.
        var d = Ads(a => a.admobBannerType = BannerType.LEADERBOARD);
        Assert.True(MobileAds.Initialized);
        Assert.Equal(new[] { "inter", "cross" }, InterstitialAd.Requested);
        Assert.Equal(1, RewardBasedVideoAd.Instance.Requests);
        Assert.True(Advertisement.IsReady() && AdColony.Ads.Configured);
        Assert.Same(AdSize.Leaderboard, Assert.Single(BannerView.Views).size);
        Assert.True(BannerView.Views[0].Showing);
        // A second manager is destroyed within 0.1 s. DMAD.Instance stays the first one, and the
        // banner count stays one, so the duplicate starts nothing.
        var second = Ads();
        Engine.Run(0.1f);
        Assert.True(!second && d && DMAD.Instance == d);
        Assert.Single(BannerView.Views);
    }

    [Fact]
    public void FromApiLevel26OnlyUnityAdsAdColonyAndTheBannerStart()
    {
        // API level 26 in the OS string stops MobileAds from starting. The interstitial and
        // rewarded calls below then show nothing, even after waiting 0.5 s.
        SystemInfo.operatingSystem = "Android OS 8.0.0 / API-26 (OPR6.170623.013/4283548)";
        var d = Ads();
        Assert.False(MobileAds.Initialized);
        Assert.Empty(InterstitialAd.Requested);
        Assert.True(Advertisement.IsReady() && AdColony.Ads.Configured && BannerView.Views[0].Showing);
        d.ShowInterstitial("2");
        d.ShowRewardBasedVideo();
        Engine.Run(0.5f);
        Assert.Empty(InterstitialAd.Shown);
        Assert.Equal(0, RewardBasedVideoAd.Instance.Shows);
    }

    [Fact]
    public void AdsStartWhereTheOsNamesNoApiLevel()
    {
        // A string with no API level is treated like one below 26.
        SystemInfo.operatingSystem = "iOS 17.1";
        Ads();
        Assert.True(MobileAds.Initialized && BannerView.Views[0].Showing);
    }

    [Fact]
    public void HiddenBannerShowsAgain()
    {
        var d = Ads();
        d.HideBanner();
        Assert.False(BannerView.Views[0].Showing);
        d.ShowBanner();
        Assert.True(BannerView.Views[0].Showing);
        Assert.Contains("BannerShown", Engine.Events);
    }

    [Fact]
    public void ShowBannerRequestsOneWhenNoneExists()
    {
        // With showBannerOnStart off, no banner exists until ShowBanner asks for one.
        var d = Ads(a => a.showBannerOnStart = false);
        Assert.Empty(BannerView.Views);
        d.ShowBanner();
        Assert.True(Assert.Single(BannerView.Views).Showing);
    }

    [Fact]
    public void InterstitialAndCrossPromotionShowAfterADelayAndRequestTheNext()
    {
        var d = Ads();
        // The show returns true at once. The ad appears between 0.25 s and 0.35 s after the call.
        Assert.True(d.ShowInterstitial("4"));
        Engine.Run(0.25f);
        Assert.Empty(InterstitialAd.Shown);
        Engine.Run(0.1f);
        Assert.Equal(new[] { "inter" }, InterstitialAd.Shown);
        // The events come in this order: requested with scene, requested, shown with scene, shown.
        Assert.Equal(new[] { "AdRequested_Scene_4", "AdRequested", "AdShown_Scene_4", "AdShown" }, Engine.Events.FindAll(e => e.StartsWith("Ad")));
        Assert.True(d.ShowCrossPromotion("5"));
        Engine.Run(0.35f);
        Assert.Equal(new[] { "inter", "cross" }, InterstitialAd.Shown);
        Assert.Contains("AdShown_Scene_5", Engine.Events);
        // Each show requested the next ad of its own kind, so the request list doubled from two to
        // four.
        Assert.Equal(new[] { "inter", "cross", "inter", "cross" }, InterstitialAd.Requested);
        d.ShowInterstitalNew();
        d.ShowCrossPromotionNew();
        Engine.Run(0.35f);
        Assert.Equal(4, InterstitialAd.Shown.Count);
    }

    [Fact]
    public void RemoteSettingTurnsTheLoadingScreenOff()
    {
        var d = Ads();
        // With the remote value at 0, both calls return false.
        Engine.Remote["IsAdLoadingActive"] = 0;
        Assert.False(d.ShowInterstitial("1"));
        Assert.False(d.ShowCrossPromotion("1"));
    }

    [Fact]
    public void RewardedVideoShowsWhenLoadedElseIsRequested()
    {
        var d = Ads();
        // The video loaded at start, so it shows at once.
        d.ShowRewardBasedVideo();
        Assert.Equal(1, RewardBasedVideoAd.Instance.Shows);
        Assert.Contains("RewardedAd_Requested", Engine.Events);
        Assert.Contains("RewardedAdShown", Engine.Events);
        // Opening the video requested the next one.
        Assert.Equal(2, RewardBasedVideoAd.Instance.Requests);
        d.ShowRewardBasedVideo();
        Assert.Equal(2, RewardBasedVideoAd.Instance.Shows);
    }

    [Fact]
    public void FailedRewardedLoadsAreRetriedTenTimes()
    {
        // With no fill, the first load plus ten retries gives 11 requests. A show with nothing
        // loaded asks once more, giving 12.
        MobileAds.NoFill = true;
        var d = Ads();
        Assert.Equal(11, RewardBasedVideoAd.Instance.Requests);
        d.ShowRewardBasedVideo();
        Assert.Equal(0, RewardBasedVideoAd.Instance.Shows);
        Assert.Equal(12, RewardBasedVideoAd.Instance.Requests);
    }

    [Fact]
    public void StoreLinksAndRateUsFrequency()
    {
        // The rate-us link is built from the bundle identifier. The more-fun link searches by the
        // account's store name.
        var d = Ads(a => a.gameAccount = GameAccount.SYNELIO3D);
        Assert.Equal("market://details?id=com.doctor", d.ShowRateUs());
        Assert.Equal("market://search?q=SYNELIO+3D+Studio+-+Free+Action+and+Simulator+Games&c=apps", d.ShowMoreFun());
        d.gameAccount = GameAccount.NORBEVIO;
        Assert.Equal("market://search?q=NorbeVio&c=apps", d.ShowMoreFun());
        // The frequency defaults to 4 until the remote value overrides it.
        Assert.Equal(4, d.getRateUsFrequency());
        Engine.Remote["ShowRateUsAfterTimes"] = 7;
        Assert.Equal(7, d.getRateUsFrequency());
        Assert.Contains("RateUsBtnPressed", Engine.Events);
        Assert.Contains("MoreFunBtnPressed", Engine.Events);
    }

    [Fact]
    public void OtherNetworksShowTheirAdOrAskForOne()
    {
        var d = Ads();
        d.showUnityAds();
        // Only one of these two calls shows an ad. The third call shows another.
        d.showUnityAds();
        Assert.Equal(1, Advertisement.Shown);
        d.showUnityAds();
        Assert.Equal(2, Advertisement.Shown);
        d.DirectShowCP();
        Assert.Equal(1, Chartboost.Shown);
        // With no fill, a Chartboost call shows nothing.
        Chartboost.NoFill = true;
        d.DirectShowCP();
        Assert.Equal(1, Chartboost.Shown);
        int asked = AdColony.Ads.Requests;
        // The first AdColony call only asks for an ad; the second one shows.
        d.showAdColony();
        Assert.Equal(asked + 1, AdColony.Ads.Requests);
        d.showAdColony();
        Assert.Equal(1, AdColony.Ads.Shown);
    }
}
