/*
 * Main-menu button handlers: each plays the button sound, then loads a scene or quits; on start
 * the ad banner is hidden and an interstitial is requested.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Menu : MonoBehaviour 
{ 
	private GoogleMobileAdsManager googleAds;



	private void Awake()
	{
		// Looks up the ad manager by object name in Awake, so it is set before Start requests an
		// interstitial.
		googleAds = GameObject.Find("AdmobManager").GetComponent<GoogleMobileAdsManager>();
	}
	
    void Start() {

    	GoogleMobileAdsManager.Instance.bannerView.Hide();
    	googleAds.RequestInterstitial();
    }
    
	public void goCategory()
	{
        SoundManager.instance.PlaySFX("Button");
		// Loads the Player scene, where the player count is chosen.
		SceneManager.LoadScene("Player");
	}

	public void goSetting()
	{
        SoundManager.instance.PlaySFX("Button");
		SceneManager.LoadScene("Option");
	}

	public void goHelp()
	{
         SoundManager.instance.PlaySFX("Button");
		 SceneManager.LoadScene("Help");
	}

	public void goQuit()
	{
		 SoundManager.instance.PlaySFX("Button");
		 Application.Quit();
	}

	public void goMenu()
	{
		 SoundManager.instance.PlaySFX("Button");
		 SceneManager.LoadScene("Mainmenu");
	}

} 
