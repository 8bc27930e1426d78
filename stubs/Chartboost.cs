// Stand-in for the Chartboost ads SDK: no ad network is reached. Caching an interstitial raises
// didCacheInterstitial with its location.
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation WhatsJumping_Startup = new CBLocation("Startup");

        private string _name;

        public CBLocation(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }
    }

    public class Chartboost
    {
        public static event Action<CBLocation> didCacheInterstitial;

        public static void setShouldPauseClickForConfirmation(bool shouldPause)
        {
            Debug.Log("[Chartboost] pause click for confirmation: " + shouldPause);
        }

        public static void setAutoCacheAds(bool autoCacheAds)
        {
            Debug.Log("[Chartboost] auto cache: " + autoCacheAds);
        }

        public static void cacheInterstitial(CBLocation location)
        {
            Debug.Log("[Chartboost] cache interstitial " + location);
            // Raised at once inside this call here, while the Chartboost SDK raises it later, once
            // the ad has loaded.
            if (didCacheInterstitial != null)
                didCacheInterstitial(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("[Chartboost] show interstitial " + location);
        }
    }
}
