/*
 * Holds the round countdown in the static `timeLeft`, lowered each fixed step while the component
 * is enabled; getTime truncates it to whole seconds, and the label stops updating once the
 * truncated value drops below 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour {
        public static float timeLeft = 60.0f;

	// Use this for initialization
	void Start () {
        
 	}

    public static int getTime()
    {
        return ((int) timeLeft);
    }
	
	void FixedUpdate () {
        timeLeft -= Time.deltaTime;
        if(((int) timeLeft) >= 0)
        {
           gameObject.GetComponent<Text>().text = "" + ((int)timeLeft);
        }
	}
}
