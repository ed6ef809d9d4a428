using UnityEngine;

/// <summary>
/// Holds the app-wide language name in a static field, which starts as Malay.
/// </summary>
public class LanguageManager : MonoBehaviour {
	
	public static string language="Malay";

	public static string getLanguage(){
		return language;
	}

	public static void setLanguage(string newLang){
		language = newLang;
	}
}
