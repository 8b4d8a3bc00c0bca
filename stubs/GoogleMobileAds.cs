// Stand-in for the mobile ads SDK, which can't be had here and has no ad network to reach: a request
// with an empty ad unit id fails at once, any other loads at once; Show, Hide and Destroy write a line.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize { Banner }

    public enum AdPosition { Top }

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
        public string Message;
    }

    public class BannerView
    {
        private readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no ad unit id" });
            }
            else
            {
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Show() => Console.WriteLine("banner shown");
        public void Hide() => Console.WriteLine("banner hidden");
        public void Destroy() => Console.WriteLine("banner destroyed");
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show() => Console.WriteLine("interstitial shown");

        public void Destroy()
        {
            loaded = false;
            Console.WriteLine("interstitial destroyed");
        }
    }
}
