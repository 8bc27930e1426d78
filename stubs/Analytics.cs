// Stand-ins for the analytics SDKs, Umeng and DeltaDNA: nothing is sent; each call is logged.
using System.Collections.Generic;
using UnityEngine;

namespace Umeng
{
    public class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Debug.Log("[Umeng] start " + channelId);
        }
    }

    public class GA : Analytics
    {
        public enum BonusSource
        {
            ShowVedioGetGolds_GameOver,
            ShowVedioGetGolds_Shop,
            ShowVedioForReview
        }

        public static void Bonus(double coin, BonusSource source)
        {
            Debug.Log("[Umeng] bonus " + coin + " from " + source);
        }

        public static void Bonus(string item, int amount, double price, BonusSource source)
        {
            Debug.Log("[Umeng] bonus " + amount + " " + item + " from " + source);
        }

        public static void StartLevel(string level)
        {
            Debug.Log("[Umeng] start level " + level);
        }

        public static void FinishLevel(string level)
        {
            Debug.Log("[Umeng] finish level " + level);
        }
    }
}

namespace DeltaDNA
{
    public class EventBuilder
    {
        private List<string> _params = new List<string>();

        public EventBuilder AddParam(string key, object value)
        {
            _params.Add(key + "=" + value);
            return this;
        }

        public override string ToString()
        {
            return string.Join(", ", _params);
        }
    }

    public class DDNA
    {
        public const string AUTO_GENERATED_USER_ID = null;
        public static readonly DDNA Instance = new DDNA();
        public string ClientVersion;

        public void StartSDK(string environmentKey, string collectUrl, string engageUrl, string userId)
        {
            Debug.Log("[DeltaDNA] start " + ClientVersion);
        }

        public void RecordEvent(string eventName, EventBuilder eventParams)
        {
            Debug.Log("[DeltaDNA] " + eventName + " " + eventParams);
        }
    }
}

namespace UnityEngine.Advertisements
{
    // Stand-in for Unity Ads.
    public class Advertisement
    {
        /// <summary>
        /// A plain field fixed at true in this stub; in Unity Ads, isSupported is read-only and
        /// reports whether the platform supports ads.
        /// </summary>
        public static bool isSupported = true;

        public static void Initialize(string gameId)
        {
            Debug.Log("[UnityAds] initialize " + gameId);
        }
    }
}
