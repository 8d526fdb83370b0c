// Stand-in for the Google Mobile Ads SDK, an ad service (not rebuilt here): every load fills at
// once unless a test sets MobileAds.NoFill, and each show is counted for the host to read.
// AdFailedToLoadEventArgs is the game's own, at the end of DMAD.cs.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static bool Initialized;
        // Set only by a test's own call: every load then fails.
        public static bool NoFill;

        public static void Initialize(string appId) { Initialized = true; }
        public static void SetiOSAppPauseOnBackground(bool pause) { }

        internal static void Reset()
        {
            Initialized = NoFill = false;
            InterstitialAd.Requested.Clear();
            InterstitialAd.Shown.Clear();
            BannerView.Views.Clear();
            RewardBasedVideoAd.Instance = new RewardBasedVideoAd();
        }
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(), IABBanner = new AdSize(), Leaderboard = new AdSize(),
            MediumRectangle = new AdSize(), SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    // What the three formats share: the load, and a show that opens and closes the ad.
    public abstract class Ad
    {
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        bool loaded;

        public bool IsLoaded() { return loaded; }

        protected void Load()
        {
            if (MobileAds.NoFill)
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No fill" });
            else
            {
                loaded = true;
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
        }

        protected bool Present(Action whileOpen = null)
        {
            if (!loaded)
                return false;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            whileOpen?.Invoke();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }

    public class BannerView : Ad
    {
        // Every banner made, for the host to read.
        public static readonly List<BannerView> Views = new List<BannerView>();
        public readonly AdSize size;
        bool visible;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            size = adSize;
            Views.Add(this);
        }

        public bool Showing { get { return visible && IsLoaded(); } }

        public void LoadAd(AdRequest request) { Load(); }
        public void Show() { visible = true; }
        public void Hide() { visible = false; }
    }

    public class InterstitialAd : Ad
    {
        // The ad unit ids asked for and shown, for the host to read.
        public static readonly List<string> Requested = new List<string>(), Shown = new List<string>();
        readonly string adUnitId;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Requested.Add(adUnitId);
            Load();
        }

        public void Show()
        {
            if (Present())
                Shown.Add(adUnitId);
        }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public int Requests, Shows;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Requests++;
            Load();
        }

        public void Show()
        {
            if (Present(() =>
            {
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            }))
                Shows++;
        }
    }
}
