// Stand-in for the Google Mobile Ads plug-in: no ad network is reached. A banner made by CreateAdBanner
// loads on a later frame and raises OnLoadedAction, unless it was destroyed first.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidMonth { MARCH }

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
    public int id;
    public event Action<GoogleMobileAdBanner> OnLoadedAction;

    internal void Load()
    {
        Debug.Log("[AdMob] banner " + id + " loaded");
        if (OnLoadedAction != null)
            OnLoadedAction(this);
    }

    /// <summary>
    /// Show and Hide only write a log line in this stub; the real plug-in displays or hides the
    /// banner view on the device.
    /// </summary>
    public void Show()
    {
        Debug.Log("[AdMob] banner " + id + " shown");
    }

    public void Hide()
    {
        Debug.Log("[AdMob] banner " + id + " hidden");
    }
}

public class GoogleMobileAd
{
    public static Action OnInterstitialLoaded;
    public static Action OnInterstitialOpened;
    private static Dictionary<int, GoogleMobileAdBanner> _banners = new Dictionary<int, GoogleMobileAdBanner>();
    private static int _lastBannerId = 0;

    public static void Init()
    {
        Debug.Log("[AdMob] init");
    }

    public static void AddKeyword(string keyword)
    {
        Debug.Log("[AdMob] keyword " + keyword);
    }

    public static void SetBirthday(int year, AndroidMonth month, int day)
    {
        Debug.Log("[AdMob] birthday " + year + " " + month + " " + day);
    }

    public static void TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
    {
        Debug.Log("[AdMob] child directed: " + tagForChildDirectedTreatment);
    }

    public static void LoadInterstitialAd()
    {
        Debug.Log("[AdMob] load interstitial");
    }

    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
    {
        GoogleMobileAdBanner banner = new GoogleMobileAdBanner();
        banner.id = ++_lastBannerId;
        _banners[banner.id] = banner;
        Debug.Log("[AdMob] banner " + banner.id + " created at " + anchor);
        Engine.Schedule(0, delegate
        {
            if (_banners.ContainsKey(banner.id))
                banner.Load();
        });
        return banner;
    }

    public static void DestroyBanner(int id)
    {
        _banners.Remove(id);
        Debug.Log("[AdMob] banner " + id + " destroyed");
    }
}
