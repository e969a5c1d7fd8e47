using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Loads and shows AdMob banner, interstitial and rewarded video ads, plus Unity Ads video, from
/// button handlers.
/// </summary>
public class AdmobManager : MonoBehaviour
{
    public string appID = "YOUR_ADMOB_APP_ID";
    public string bannerID = "YOUR_BANNER_AD_UNIT_ID";
    public string interAD = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
    private BannerView bannerView;
    private RewardBasedVideoAd rewardBasedVideo;
    private InterstitialAd interstitial;

    // Start is called before the first frame update
    void Start()
    {
        
        // The appID field, as set in the Inspector, is what gets passed to Initialize.
        MobileAds.Initialize(appID);

        Advertisement.Initialize("");


        // Handlers are attached before RequestRewardBasedVideo runs at the end of Start, so that
        // first request's loaded or failed event is caught.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        // Called when an ad request has successfully loaded.
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        RequestInterAd();
        RequestRewardBasedVideo();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The rewarded video is one shared instance that outlives this scene, so the handlers added in
    /// Start are taken off again here.
    /// </summary>
    void OnDestroy()
    {
        this.rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
        this.rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening -= this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted -= this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
    }

    /// <summary>
    /// Finishes once Unity Ads reports an ad ready, checking once per frame; it shows nothing
    /// itself.
    /// </summary>
    public IEnumerator ShowButtonWhenReady()
    {
        while (!Advertisement.IsReady())
        {
            yield return null;
        }
    }

    public void ShowRewardAdUnity()
    {
        Advertisement.Show();
    }

    private void RequestRewardBasedVideo()
    {
        // The request uses the adUnitId field, as set in the Inspector.
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, this.adUnitId);
    }

    public void OnClickLoadRewardAd()
    {
        // A video is shown only after it has loaded; otherwise this logs. The next video is loaded
        // once the last one is closed.
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {

            Debug.Log("not yet");
        }
    }

    
    public void OnClickShowBanner()
    {
        // Each call builds a new BannerView in place of the one before.
        RequestBanner();
    }



    public void OnClickShowInterstitial()
    {
        // Does nothing until the interstitial requested in Start, or after the last one closed, has
        // loaded.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void RequestBanner()
    {
        // Removes the banner shown before, then creates a 320x50 banner at the bottom of the screen.
        if (this.bannerView != null)
        {
            this.bannerView.Destroy();
        }
        this.bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }

    public void RequestInterAd()
    {
        // The interAD field is used here, as set in the Inspector. Once an interstitial is closed,
        // the next one is requested.
        this.interstitial = new InterstitialAd(interAD);
        this.interstitial.OnAdClosed += (sender, args) => RequestInterAd();
        this.interstitial.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// Plain request with no targeting or extras.
    /// </summary>
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
               .Build();
    }

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");

    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
               "HandleRewardBasedVideoFailedToLoad event received with message: "
                               + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
        RequestRewardBasedVideo();
    }

    /// <summary>
    /// Type and amount come from the ad unit's reward settings; here they are only logged.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        MonoBehaviour.print(
            "HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
}
