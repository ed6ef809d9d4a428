/*
 * Stores the player count picked by a button, clears earlier score data, shows an interstitial ad
 * and moves to the Category scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{

	public static int TotalPlayerAmount;
	private GoogleMobileAdsManager googleAds;


    void Start() { 
    }

    public void playButton(int playerAmount)
	{
		GoogleMobileAdsManager.Instance.ShowInterstitial();
        SoundManager.instance.PlaySFX("Button");
        // Clearing here starts the score record fresh for the new group of players.
        score.ScoreCollection.Clear();
        score.currentPlayerAmount = 0;
		TotalPlayerAmount = playerAmount;
		SceneManager.LoadScene("Category");
	}
	
} 
