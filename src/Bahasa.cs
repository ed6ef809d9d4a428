/*
 * Language-selection screen: Start requests ads, and each button sets LanguageManager.language,
 * plays a click and loads Mainmenu half a second later, so the click is audible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bahasa : MonoBehaviour {
	public static int bhs;
	public AudioClip click;

	private GoogleMobileAdsManager admobManager;

	void Start () {
		// Ads are set up only if an AdmobManager object exists; the banner is requested, then
		// hidden.
		GameObject admobGO = GameObject.Find ("AdmobManager");
		if(admobGO != null) {
			admobManager = admobGO.GetComponent<GoogleMobileAdsManager>();
			admobManager.RequestInterstitial();
			admobManager.RequestBanner();
			admobManager.bannerView.Hide();
		}
	}
	
	public void buttonE() {
		LanguageManager.language = "English";
		GetComponent<AudioSource> ().PlayOneShot (click);
		Invoke ("LoadMain", 0.5f);
	}
	
	public void buttonM() {
		LanguageManager.language = "Malay";
		GetComponent<AudioSource> ().PlayOneShot (click);
		Invoke ("LoadMain", 0.5f);
	}
	
	void LoadMain() {
		Application.LoadLevel ("Mainmenu");
	}
}
