// Stands in for the Google Mobile Ads plugin's platform clients: one client for a banner or an
// interstitial, with no ad network. It prints each call and reports each load as loaded; an
// interstitial stays loaded until it is shown.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class DummyClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private string ad = "ad";
        private bool loaded;

        public DummyClient(IAdListener listener) { this.listener = listener; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            ad = "banner";
            Log("created " + adUnitId + " at " + position);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            ad = "interstitial";
            Log("created " + adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            Log("load requested");
            loaded = true;
            Log("loaded");
            listener.FireAdLoaded();
        }

        public bool IsLoaded() { return loaded; }
        public void ShowBannerView() { Log("shown"); }
        public void HideBannerView() { Log("hidden"); }
        public void DestroyBannerView() { Log("destroyed"); }
        public void DestroyInterstitial() { Log("destroyed"); }

        public void ShowInterstitial()
        {
            loaded = false;
            Log("shown");
        }

        private void Log(string message) { Debug.Log("Ads: " + ad + " " + message); }
    }
}
