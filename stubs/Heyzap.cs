// Stand-in for the Heyzap ads SDK: no ad network is reached. A rewarded video shown reports
// "incentivized_result_complete" for its tag to the display listener; an interstitial is available
// once its tag is fetched, until it is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Heyzap
{
    public class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int flags)
        {
            Debug.Log("[Heyzap] start " + publisherId);
        }
    }

    public class HZIncentivizedShowOptions
    {
        public string Tag;
    }

    public class HZIncentivizedAd
    {
        private static Action<string, string> _displayListener;

        public static void SetDisplayListener(Action<string, string> listener)
        {
            _displayListener = listener;
        }

        public static void Fetch(string tag)
        {
            Debug.Log("[Heyzap] fetch video " + tag);
        }

        public static void ShowWithOptions(HZIncentivizedShowOptions options)
        {
            Debug.Log("[Heyzap] show " + options.Tag);
            _displayListener("incentivized_result_complete", options.Tag);
        }
    }

    public class HZInterstitialAd
    {
        private static HashSet<string> _fetchedTags = new HashSet<string>();

        public static void Fetch(string tag)
        {
            Debug.Log("[Heyzap] fetch interstitial " + tag);
            _fetchedTags.Add(tag);
        }

        public static bool IsAvailable(string tag)
        {
            return _fetchedTags.Contains(tag);
        }

        public static void ShowWithOptions(HZIncentivizedShowOptions options)
        {
            Debug.Log("[Heyzap] show interstitial " + options.Tag);
            _fetchedTags.Remove(options.Tag);
        }
    }
}
