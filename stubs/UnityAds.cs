// Stand-in for Unity Ads, an ad service (not rebuilt here): ready once initialized, unless a test
// sets NoFill; a show is counted and leaves it unready until initialized again.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        // Set only by a test's own call: it then never gets ready.
        public static bool NoFill;
        public static int Shown;
        static bool ready;

        public static void Initialize(string gameId) { ready = !NoFill; }

        public static bool IsReady() { return ready; }

        public static void Show()
        {
            if (ready)
                Shown++;
            ready = false;
        }

        internal static void Reset() { NoFill = ready = false; Shown = 0; }
    }
}
