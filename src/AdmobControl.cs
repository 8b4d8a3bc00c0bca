using UnityEngine;
using GoogleMobileAds.Api;
using System;

/// <summary>
/// Singleton is the last instance woken; the other scripts reach it through instance.
/// </summary>
public class AdmobControl : MonoBehaviour {
    public static AdmobControl instance;

    public string bannerID, InadsID;
    private InterstitialAd interstitial;
    private BannerView bannerView;
    public bool isRequestInads;

	private void Awake()
	{
        isRequestInads = false;
        instance = this;
	}

    public void RequestBanner()
    {
        bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Top);
        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleOnAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    public void ShowBanner()
    {
        bannerView.Show();
    }

    public void HideBanner()
    {
        bannerView.Hide();
    }

    /// <summary>
    /// Loading the interstitial depends on the banner: it is requested when the banner either loads
    /// or fails, unless one has already been requested.
    /// </summary>
    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        if (!isRequestInads)
        {
            RequestInterstitial();
            isRequestInads = true;
        }
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("Interstitial Failed to load: " + args.Message);
        // Despite the message, this is the banner's failure handler.
        if (!isRequestInads)
        {
            RequestInterstitial();
            isRequestInads = true;
        }
    }



    public void RequestInterstitial()
    {
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(InadsID);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Does nothing when no ad has loaded yet; it throws if RequestInterstitial was never called.
    /// </summary>
    public void ShowInads()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void BannerClean()
    {
        bannerView.Destroy();
    }

    public void InadsClean()
    {
        interstitial.Destroy();
    }
}
