// Stands in for the Google Analytics plugin's GoogleAnalyticsV3 component: no network; it prints
// each screen that it is told of.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Debug.Log("Analytics: screen " + title);
    }
}
