using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Test round over the short list in wordList; shows one entry at a time until the timer runs out or
/// every entry has been shown.
/// </summary>
public class TestRandom : MonoBehaviour {

	public static ArrayList wordList = new ArrayList() { "ha'ha", "he'he", "huh'u", "hihi", "hoho" };
	/// <summary>
	/// Static, so Start clears it; otherwise earlier visits' indices stay drawn.
	/// </summary>
	private static ArrayList randList = new ArrayList (); 
	private TimeManager timeM;
	private bool timeU = true;
	private bool correct;
	private bool pass;
	private bool canTap = true;
	private int firstInd;
	private int temp;
	private int countCorr=0;
	private int countAll=0;

	// Use this for initialization
	void Start () 
	{
		timeM = GameObject.Find ("TimeText").GetComponent<TimeManager>();
		randList.Clear ();
		StartCoroutine(StartUp(3.0f));
		// Runs before StartUp's first wait ends, so the 15 second limit is set before the timer is
		// enabled.
		TimeManager.timeLeft = 15;

	}
	
	void FixedUpdate () {
	
		if (timeM.enabled == true) {
			// Input is read only while the timer is enabled, so presses during the intro countdown
			// are ignored.
			correct = Input.GetButtonDown ("Fire1") && canTap;
			pass = Input.GetButtonDown ("Fire2") && canTap;
		}
		if (TimeManager.getTime() > 0) {
			timeU = false;
		} else {
			timeU = true;
		}
		if (timeU == false) {
			if (correct == true) {
				if (temp != -1) {
					StartCoroutine (Correct ());
				}
				// temp is -1 once NewNumber has used up every index.
				if (temp == -1) {
					this.gameObject.GetComponent<TextMesh> ().text = "Completed all!";
				}


			} else if (pass == true) {
				if (temp != -1) {
					StartCoroutine (Pass ());
				}
				if (temp == -1) {
					this.gameObject.GetComponent<TextMesh> ().text = "Completed all!";
					timeM.enabled = false;
				}
					
			}
		} else {
			
			this.gameObject.GetComponent<TextMesh> ().text = "Time's up!";
		}

	}

	IEnumerator Correct(){
		countCorr++;
		this.gameObject.GetComponent<TextMesh> ().text = "Correct!";
		canTap = false;
		yield return new WaitForSeconds (1);
		canTap = true;
		temp = NewNumber (wordList.Count-1);
		if (temp != -1) {
			this.gameObject.GetComponent<TextMesh> ().text = string.Empty + wordList [temp];
		}
		if (temp == -1) {
			this.gameObject.GetComponent<TextMesh> ().text = "Completed all!";
			timeM.enabled = false;
		}
	}

	IEnumerator Pass(){
		this.gameObject.GetComponent<TextMesh> ().text = "Pass";
		canTap = false;
		yield return new WaitForSeconds (1);
		canTap = true;
		temp = NewNumber (wordList.Count-1);
		if (temp != -1) {
			this.gameObject.GetComponent<TextMesh> ().text = string.Empty + wordList [temp];
		}
		if (temp == -1) {
			this.gameObject.GetComponent<TextMesh> ().text = "Completed all!";
			timeM.enabled = false;
		}

	}

	/// <summary>
	/// Shows the category for the given seconds, then counts down 2 and 1 before enabling the timer and
	/// showing the first entry.
	/// </summary>
	IEnumerator StartUp(float second){
		this.gameObject.GetComponent<TextMesh> ().text = "Category:\n Random";
		yield return new WaitForSeconds (second);
		for (int i = 2; i >0; i--) {
			this.gameObject.GetComponent<TextMesh> ().text = "Game will start in " + i;
			yield return new WaitForSeconds (1);
		}
		timeM.enabled = true;
		firstInd = NewNumber (wordList.Count-1);
		this.gameObject.GetComponent<TextMesh> ().text = string.Empty + wordList [firstInd];
	}

	/// <summary>
	/// Returns an unused index in 0..r, or -1 once all r+1 indices have been drawn. Random.Range
	/// excludes its int upper bound, so r+1 makes r reachable.
	/// </summary>
	int NewNumber(int r){
		int newOne = -1;

		// Redraws until it hits an unused index. With r = 4 and four indices used, each draw has a
		// one in five chance.
		while (newOne == -1 && countAll != r + 1) 
		{
			newOne = UnityEngine.Random.Range( 0, r+1);
			if (!randList.Contains (newOne)) 
			{
				randList.Add (newOne);
				countAll++;

			} else {
				newOne = -1;
			}
		}	
		Debug.Log ("New " + newOne);
		Debug.Log ("countAll " + countAll);
		return newOne;

	}

}
