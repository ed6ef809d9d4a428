using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Persistent singleton on "AdmobManager" that requests and shows the banner and the interstitials.
/// </summary>
public class GoogleMobileAdsManager : MonoBehaviour
{
	public static GoogleMobileAdsManager Instance;
	public BannerView bannerView;
	private InterstitialAd interstitial;

	// Google's published test ad units.
	private const string bannerAdUnitId = "ca-app-pub-3940256099942544/6300978111";
	private const string interstitialAdUnitId = "ca-app-pub-3940256099942544/1033173712";

	void Awake()
	{
		// The first instance is kept; the copy that scene 0 makes again is destroyed.
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (Instance != this)
		{
			Destroy(gameObject);
		}
	}

	public void RequestBanner()
	{
		bannerView = new BannerView(bannerAdUnitId, AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest.Builder().Build());
	}

	public void RequestInterstitial()
	{
		interstitial = new InterstitialAd(interstitialAdUnitId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}

	/// <summary>
	/// Nothing requests an interstitial between the teams screen and the score, so a fresh one is
	/// requested and shown as soon as it has loaded.
	/// </summary>
	public void ShowAfterGameInterstitial()
	{
		interstitial = new InterstitialAd(interstitialAdUnitId);
		interstitial.AdLoaded += (sender, args) => ShowInterstitial();
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}
}
