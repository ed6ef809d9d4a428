// Stands in for the PlayerPrefsX helper script: a string array kept whole under one PlayerPrefs
// key, so PlayerPrefs.DeleteKey clears it and every string comes back as it was stored.
using System.Text.Json;
using UnityEngine;

public class PlayerPrefsX
{
    public static void SetStringArray(string key, string[] stringArray)
    {
        PlayerPrefs.SetString(key, JsonSerializer.Serialize(stringArray));
    }

    public static string[] GetStringArray(string key)
    {
        return PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize<string[]>(PlayerPrefs.GetString(key)) : new string[0];
    }
}
