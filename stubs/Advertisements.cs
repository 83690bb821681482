// Stand-in for Unity's ad service (UnityEngine.Advertisements); no part of the game.
// Nothing is fetched or shown for real: Initialize records that the service was started,
// IsReady answers whether it was, and Show prints that an ad was shown.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool started;

        public static void Initialize(string gameId, bool testMode)
        {
            started = true;
        }

        public static bool IsReady()
        {
            return started;
        }

        public static void Show()
        {
            Console.WriteLine("Ad shown");
        }
    }
}
