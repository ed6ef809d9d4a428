using UnityEngine;

public class GoogleAnalyticsTracker : MonoBehaviour {
	public GoogleAnalyticsV3 ga;

	// Use this for initialization
	void Start () {
		// Logs the screen as the app id joined to the current scene name, for example
		// "com.drabera.guesslah - Menu".
		ga.LogScreen ("com.drabera.guesslah" + " - " + Application.loadedLevelName);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
