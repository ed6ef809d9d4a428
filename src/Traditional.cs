/*
 * Runs a timed round over the names in mly. After a countdown, names are shown in random order
 * without repeats, and each correct or pass input (a tap on the left or right half, or a phone
 * tilt) records the shown name in betul or salah before a one-second feedback pause draws the next
 * name. Start resets these shared static lists and the same lists on the other category classes,
 * sets the timer from SetTetapan.masa and starts StartUp. When every name is used, or time reaches
 * zero, scene 13 loads after two seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Traditional : MonoBehaviour {
	public static ArrayList mly = new ArrayList() { "Gasing", "Galah Panjang", "Baling Selipar", "Guli", "Congkak",
		"Batu Seremban", "Tutup Botol", "Wau", "Tengteng", "Karrom", "Dam Haji", "Xiang Qi", "Catur", "Saidina", "Sahibah", "Konda kondi",
		"Mahjung", "Lompat Getah", "Rebut Tiang", "Sepak Bulu Ayam", "Yoyo", "Chaturanga", "Kabadi", "Go", "Sepak Raga", "Tarik Upih",
		"Sorok-sorok", "Kejar-kejar", "Nenek-nenek", "Kaki Galah", "Lastik", "Dato Harimau", "Lari Dalam Guni", "Baling Tin",
		"Terompah Gergasi", "Ayam dan Musang", "Aiskrim Soda", "Tarik Tali", "Rebut Kerusi", "Tiup Belon", "Dam Ular", "Monopoly",
		"Uno", "Bingo", "Jutaria", "Rondas", "Mak-mak", "Polis dan Pencuri", "Tic Tac Toe", "One Two Som", "Jambatan Sudah Roboh",
		"Baling Getah", "Bola Beracun"};
	/// <summary>
	/// Pairs index for index with mly, 53 entries each, using the English form where the two
	/// differ.
	/// </summary>
	public static ArrayList eng = new ArrayList(){"Top", "Galah Panjang", "Baling Selipar", "Marbles",
		"Congkak", "Batu Seremban", "Tutup Botol", "Wau", "Tengteng", "Carrom", "Checkers", "Xiang Qi", "Chess",
		"Saidina", "Sahibah", "Konda kondi", "Mahjung", "Lompat Getah", "Rebut Tiang", "Sepak Bulu Ayam", "Yoyo",
		"Chaturanga", "Kabadi", "Go", "Sepak Raga", "Tarik Upih", "Hide and Seek", "Kejar-kejar", "Nenek-nenek",
		"Kaki Galah", "Lastik", "Dato Harimau", "Gunny Sack Race", "Throw Tin", "Terompah Gergasi", "Chicken and Fox",
		"Aiskrim Soda", "Tug of War", "Musical Chair", "Bursting the Ballon", "Dam Ular", "Monopoly", "Uno", "Bingo",
		"Jutaria", "Rondas", "Mak-mak", "Police and Thieve", "Tic Tac Toe", "One Two Som", "London Bridge’s Falling Down",
		"Rubber Bands", "Dodgeball"}; 

	/// <summary>
	/// Holds the indices already drawn. It is static, so Start clears it; otherwise a previous
	/// round's draws would stay excluded.
	/// </summary>
	private static ArrayList randList = new ArrayList ();
	/// <summary>
	/// Holds the names marked correct. It is public and static, so it persists across the scene
	/// load; Start clears it each round.
	/// </summary>
	public static ArrayList betul = new ArrayList ();
	public static ArrayList salah = new ArrayList();
	private TimeManager timeM;
	private GameObject page;
	private bool timeU = true;
	private bool correct;
	private bool pass;
	/// <summary>
	/// Only z is used. It keeps the accelerometer value from the last frame without a touch, which
	/// the touch branch also checks.
	/// </summary>
	private static Vector3 dir = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Stays false until StartUp finishes and during each one-second feedback pause, so one input
	/// is not counted on several frames.
	/// </summary>
	private bool canTap;
	private int firstInd;
	/// <summary>
	/// Holds the result of each draw after the first, or -1 once every index is used. It starts at
	/// 0, so the first answer takes the temp != -1 branch.
	/// </summary>
	private int temp;
	private int countCorr=0;
	/// <summary>
	/// Counts the indices drawn so far; NewNumber stops drawing once this equals the list count.
	/// </summary>
	private int countAll=0;
	private int simpan;
	/// <summary>
	/// Lets the ten-second clip play once, since getTime() can read 10 on many frames.
	/// </summary>
	private int countMuzik = 0;
	public AudioClip clickBetol;
	public AudioClip counting;
	public AudioClip countingE;
	public AudioClip clickPass;

	// Use this for initialization
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		timeM = GameObject.Find ("TimeText").GetComponent<TimeManager>();
		page = GameObject.Find ("page");
		StartCoroutine(StartUp(1.5f));
		TimeManager.timeLeft = SetTetapan.masa;

		// Clears this class's lists and those of the other categories, so the shared result lists
		// hold only this round's answers.
		betul.Clear ();
		salah.Clear ();
		randList.Clear ();
		Animal.betul.Clear ();
		Anime.betul.Clear ();
		Cultural.betul.Clear ();
		Sport.betul.Clear ();
		Food.betul.Clear ();
		Campur.betul.Clear ();
		Movies.betul.Clear ();
		Barang.betul.Clear ();
		RandomCategory.betul.Clear ();
		Animal.salah.Clear ();
		Anime.salah.Clear ();
		Cultural.salah.Clear ();
		Sport.salah.Clear ();
		Food.salah.Clear ();
		Campur.salah.Clear ();
		Movies.salah.Clear ();
		Barang.salah.Clear ();
		RandomCategory.salah.Clear ();

	}

	// Update is called once per frame
	void Update () {

		if (TimeManager.getTime() > 0) {
			timeU = false;
		} else {
			timeU = true;
		}
		if (timeM.enabled == true && timeU == false) {
			
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch (0);
				bool tapped = touch.phase == TouchPhase.Ended && touch.tapCount == 1 && canTap;
				// A single tap that ends left of centre counts as correct, and one right of centre
				// counts as a pass. For example, on a 1080-wide screen x=100 < 540 is correct, and
				// x exactly 540 counts as neither. Tilt is tested with ±0.7 against dir.z left
				// from the last frame without a touch.
				correct = (tapped && touch.position.x < Screen.width / 2) || (dir.z >= 0.7 && canTap == true);
				pass = (tapped && touch.position.x > Screen.width / 2) || (dir.z <= -0.7 && canTap == true);
			} else {
				// Without a touch the thresholds are uneven: z >= 0.6 is correct and z <= -0.9 is
				// a pass, so z = -0.8 gives neither.
				dir.z = Input.acceleration.z;
				pass = dir.z <= -0.9 && canTap == true;
				correct = dir.z >= 0.6 && canTap == true;
			}

		}
		if (timeU == false) {
			if (TimeManager.getTime() == 10 && countMuzik == 0) {
				AudioSource.PlayClipAtPoint(countingE, transform.position);
				countMuzik++;
			}
			if (correct == true) {
				// Records the name on screen before Correct replaces simpan. Correct runs up to
				// its first yield right away, so canTap is already false on the next frame.
				betul.Add (mly [simpan]);
				if (temp != -1) {
					StartCoroutine (Correct ());
				}
				if (temp == -1) {
					this.gameObject.GetComponent<Text> ().text = "Selesai semua!";
					StartCoroutine (CompleteAll ());
					timeM.enabled = false;
				}


			} else if (pass == true) {
				salah.Add (mly [simpan]);
				if (temp != -1) {
					StartCoroutine (Pass ());
				}
				if (temp == -1) {
					this.gameObject.GetComponent<Text> ().text = "Selesai semua!";
					StartCoroutine (CompleteAll ());
					timeM.enabled = false;
				}

			}
		} else if (timeM.enabled) {
			// The time-out branch runs once, on the frame that time reaches zero.
			Handheld.Vibrate ();
			timeM.enabled = false;
			// Stops any pending Correct or Pass, so neither can draw another name or start
			// CompleteAll.
			StopAllCoroutines ();
			StartCoroutine(GoingToScore());
		}
	}
	IEnumerator GoingToScore(){
		this.gameObject.GetComponent<Text> ().text = "Masa Tamat!";
		GameObject go = GameObject.Find ("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;
		yield return new WaitForSeconds (2);
		// If input was open, meaning no feedback pause was running, the unanswered name on screen
		// counts as passed unless it is already the last entry in salah.
		if (canTap && salah.Count == 0) {
			salah.Add (mly [simpan]);
		} else if (canTap && salah.Count > 0) {
			if (salah [salah.Count-1] != mly [simpan]) {
				salah.Add (mly [simpan]);
			}
		}
		Application.LoadLevel (13);
	}

	/// <summary>
	/// Hides the sprite and loads scene 13 after two seconds, without adding a name.
	/// </summary>
	IEnumerator CompleteAll(){
		GameObject go = GameObject.Find ("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;
		yield return new WaitForSeconds (2);

		Application.LoadLevel (13);
	}


	IEnumerator Correct(){
		countCorr++;
		GameObject go = GameObject.Find ("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();

		Sprite sprite = new Sprite ();
		renderer.enabled = false;
		// The feedback colour shows during the pause; the background resets to cyan once input
		// reopens.
		Camera.main.backgroundColor = new Color(0f, 163f / 255f, 136f / 255f);
		page.SetActive (false);
		canTap = false;
		AudioSource.PlayClipAtPoint(clickBetol, transform.position);
		this.gameObject.GetComponent<Text> ().text = "Betul";
		yield return new WaitForSeconds (1);
		canTap = true;
		page.SetActive (true);
		Camera.main.backgroundColor = Color.cyan;
		// Passes the highest index; a result of -1 means all 53 names were used, and the round
		// ends.
		temp = NewNumber (mly.Count - 1);
		simpan = temp;
		renderer.enabled = true;
		renderer.sprite = sprite;
		if (temp != -1) {
			this.gameObject.GetComponent<Text> ().text = string.Empty + mly [temp];
		}
		if (temp == -1) {
			this.gameObject.GetComponent<Text> ().text = "Selesai semua!";
			StartCoroutine (CompleteAll ());
			timeM.enabled = false;
		}
	}

	/// <summary>
	/// Works like Correct but leaves countCorr unchanged and uses its own clip and colour.
	/// </summary>
	IEnumerator Pass(){
		GameObject go = GameObject.Find ("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();

		Sprite sprite = new Sprite ();
		renderer.enabled = false;
		Camera.main.backgroundColor = new Color(237f / 255f, 110f / 255f, 108f / 255f);
		page.SetActive (false);
		canTap = false;

		AudioSource.PlayClipAtPoint(clickPass, transform.position);

		this.gameObject.GetComponent<Text> ().text = "Pas";
		yield return new WaitForSeconds (1);
		canTap = true;
		page.SetActive (true);
		Camera.main.backgroundColor = Color.cyan;
		temp = NewNumber (mly.Count - 1);
		simpan = temp;
		renderer.enabled = true;
		renderer.sprite = sprite;
		if (temp != -1) {

			this.gameObject.GetComponent<Text> ().text = string.Empty + mly [temp];

		}
		if (temp == -1) {
			this.gameObject.GetComponent<Text> ().text = "Selesai semua!";
			StartCoroutine (CompleteAll ());
			timeM.enabled = false;
		}
	}

	/// <summary>
	/// Shows the title for the given seconds, counts down from 5 to 1, then enables the timer and input
	/// and shows the first name.
	/// </summary>
	IEnumerator StartUp(float second){
		this.gameObject.GetComponent<Text> ().text = "Permainan\nTradisional &\nDalaman";
		yield return new WaitForSeconds (second);
		AudioSource.PlayClipAtPoint(counting, transform.position);
		// Counts down from 5 at one second per step, so input opens second + 5 seconds after
		// Start, for example 1.5 + 5 = 6.5 s.
		for (int i = 5; i >0; i--) {
			this.gameObject.GetComponent<Text> ().text = "Bersedia\n"+i;
			yield return new WaitForSeconds (1);
		}
		Camera.main.backgroundColor = Color.cyan;
		timeM.enabled = true;
		canTap = true;
		GameObject.Find ("Time").GetComponent<Image>().enabled = true;
		// The first draw always finds an index, since randList was cleared and countAll starts at
		// 0.
		firstInd = NewNumber (mly.Count-1);
		GameObject go = GameObject.Find ("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite ();
		renderer.sprite = sprite;
		this.gameObject.GetComponent<Text> ().text = string.Empty + mly [firstInd];
		// Set so that the first answer records this name.
		simpan = firstInd;
	}

	/// <summary>
	/// Draws random indices from 0 to r, retrying any already in randList, and returns -1 without
	/// drawing once countAll reaches r + 1. With r = 52, the 54th call returns -1, and the last
	/// draws retry more often as fewer indices remain.
	/// </summary>
	int NewNumber(int r){
		int newOne = -1;

		while (newOne == -1 && countAll != r + 1) 
		{
			// The int overload excludes its maximum, hence r + 1.
			newOne = UnityEngine.Random.Range( 0, r+1);
			if (!randList.Contains (newOne)) 
			{
				randList.Add (newOne);
				countAll++;

			} else {
				newOne = -1;
			}
		}	

		return newOne;

	}

}
