// Stand-in for the Chartboost ad network's SDK (namespace ChartboostSDK), written for this game:
// only the members that GameManager and AdvertisementManager call. It shows no ad; it prints what
// a user would see. A rewarded video is ready at the start and again a few seconds of game time
// after the last one was shown.
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        internal const float VideoReloadSeconds = 10;
        internal static float videoReadyAt;

        public static bool hasMoreApps(CBLocation location) { return true; }
        public static void showMoreApps(CBLocation location) { Console.WriteLine("[ad] more apps page"); }
        public static void showInterstitial(CBLocation location) { Console.WriteLine("[ad] interstitial"); }
        public static void showBanner(CBLocation location) { Console.WriteLine("[ad] banner shown"); }
        public static void hideBanner() { Console.WriteLine("[ad] banner hidden"); }

        public static bool hasRewardedVideo(CBLocation location) { return Time.time >= videoReadyAt; }

        /// <summary>Plays a rewarded video; onWatched is called once it has been watched to the end.</summary>
        public static void showRewardedVideo(CBLocation location, Action onWatched)
        {
            Console.WriteLine("[ad] rewarded video watched");
            videoReadyAt = Time.time + VideoReloadSeconds;
            onWatched();
        }
    }
}
