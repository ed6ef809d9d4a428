/*
 * Shows the Malay or English instruction object to match the LanguageManager setting. Any other
 * value changes neither object.
 */
using UnityEngine;

public class HowTo : MonoBehaviour {

	private string language;
	// Use this for initialization
	void Start () {
		language = LanguageManager.getLanguage ();
		if(language=="Malay") {
				GameObject.Find ("1E").SetActive(false);
				GameObject.Find ("1").SetActive(true);
		} else if (language=="English") {
				GameObject.Find ("1").SetActive(false);
				GameObject.Find ("1E").SetActive(true);
		}
	}
}
