// Plain stand-in for Google Mobile Ads (AdMob): ad services are not rebuilt. No real ad and no
// network: a load succeeds and raises OnAdLoaded, an ad is loaded until Show, and Show prints what
// a phone would show; the interstitial then raises closed, and the rewarded video opening,
// started, rewarded and closed. A destroyed banner is printed as removed.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView
    {
        string adUnitId;
        AdPosition position;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) { Console.WriteLine("ad: banner " + adUnitId + " at " + position); }

        public void Destroy() { Console.WriteLine("ad: banner " + adUnitId + " removed"); }
    }

    public class InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdClosed;
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("ad: interstitial " + adUnitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;
        string adUnitId;
        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("ad: rewarded video " + adUnitId);
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
