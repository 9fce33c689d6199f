// A stand-in for the Google Mobile Ads service: the members AdModsScript and IAdLoaderClient use.
// There is no network: every load fills, and a shown ad prints one line through Debug.Log, which
// stands for the ad a user sees.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Debug.Log("Mobile Ads initialized for " + appId);
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);

        public int Width;
        public int Height;

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    // Shows as soon as it is loaded, at its position.
    public class BannerView
    {
        string adUnitId;
        AdSize size;
        AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            size = adSize;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("Banner " + adUnitId + " (" + size.Width + "x" + size.Height + ") shown at " + position);
        }
    }

    // Shows once: after Show it is not loaded until loaded again.
    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
            Debug.Log("Interstitial " + adUnitId + " shown");
        }
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        string adUnitId;

        public bool IsLoaded()
        {
            return adUnitId != null;
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void Show()
        {
            Debug.Log("Rewarded video " + adUnitId + " shown");
            adUnitId = null;
        }
    }
}
