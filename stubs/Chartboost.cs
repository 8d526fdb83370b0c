// Stand-in for the Chartboost SDK, an ad service (not rebuilt here): an interstitial stays cached
// for each location, as its auto-cache does, unless a test sets NoFill; shows are counted.
namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        // Set only by a test's own call: no interstitial is then cached.
        public static bool NoFill;
        public static int Shown;

        public static bool hasInterstitial(CBLocation location) { return !NoFill; }

        public static void showInterstitial(CBLocation location)
        {
            if (hasInterstitial(location))
                Shown++;
        }

        internal static void Reset() { NoFill = false; Shown = 0; }
    }
}
