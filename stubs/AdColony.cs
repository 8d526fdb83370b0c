// Stand-in for the AdColony SDK, an ad service (not rebuilt here): a request fills at once with a
// new ad for that zone unless a test sets NoFill; shows are counted. Its enums are the game's own,
// in src/AdColony/AdColony.cs.
using System;

namespace AdColony
{
    public class AppOptions
    {
        public string UserId;
        public AdOrientationType AdOrientation;
    }

    public class AdOptions { }

    public class InterstitialAd
    {
        public string ZoneId;
        internal bool shown;
    }

    public static class Ads
    {
        public static event Action<InterstitialAd> OnRequestInterstitial, OnExpiring, OnClosed, OnClicked;
        // Set only by a test's own call: requests then fill nothing.
        public static bool NoFill;
        public static bool Configured;
        public static int Requests, Shown;

        public static void Configure(string appId, AppOptions appOptions, params string[] zoneIds) { Configured = true; }

        public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
        {
            Requests++;
            if (!NoFill)
                OnRequestInterstitial?.Invoke(new InterstitialAd { ZoneId = zoneId });
        }

        // An ad shows once, then closes.
        public static void ShowAd(InterstitialAd ad)
        {
            if (ad.shown)
                return;
            ad.shown = true;
            Shown++;
            OnClosed?.Invoke(ad);
        }

        internal static void Reset()
        {
            OnRequestInterstitial = OnExpiring = OnClosed = OnClicked = null;
            NoFill = Configured = false;
            Requests = Shown = 0;
        }
    }
}
