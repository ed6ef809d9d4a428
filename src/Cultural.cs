/*
 * Runs one timed round of the cultural category as text instead of pictures. After a countdown it
 * shows names from mly in random order without repeats. A left or right tap, or a tilt, records
 * each one in the static betul or salah list. Start resets state and launches StartUp; Update
 * turns input into flags and starts the Correct or Pass coroutine, which draws the next index with
 * NewNumber and sets the label. The round ends with scene 13 when the names run out or time
 * reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Cultural : MonoBehaviour {

	/// <summary>
	/// Each entry is displayed directly as the label text, so the embedded \n splits long names
	/// onto two lines.
	/// </summary>
	public static ArrayList mly = new ArrayList {
		"Tarian Zapin",
		"Tarian\nKuda Kepang",
		"Tarian Kipas",
		"Tarian Singa",
		"Tarian Naga",
		"Tarian\nBharatanatyam",
		"Baju Kurung",
		"Baju Kebaya",
		"Sari",
		"Baju Melayu",
		"Dhoti",
		"Samfu",
    	"Silat",
    	"Kung Fu",
    	"Taichi",
    	"Silambam",
    	"Cheongsam",
    	"Tarian Mak Yong",
    	"Dikir Barat",
    	"Tarian Gamelan",
    	"Tarian Sumazau",
    	"Tarian Kathak",
    	"Tarian Magunatip",
    	"Sampin",
    	"Songkok",
    	"Batik",
    	"Punjabi",
    	"Salwar Kameez",
    	"Songket",
    	"Kompang",
    	"Gambus",
    	"Sape",
    	"Gong",
    	"Joget",
    	"Tarian Bhangra",
    	"Tarian Ngajat",
    	"Tarian Kenyalang",
    	"Tarian Bolak-Bolak",
    	"Rebana",
    	"Erh Hu",
    	"Pipa",
    	"Seruling",
    	"Dholak",
    	"Tabla",
    	"Veena",
    	"Gamelan",
    	"Gambang",
    	"Kenong",
    	"Saron",
    	"Gendang",
    	"Serunai",
    	"Nafiri",
    	"Nakara",
    	"Kanjira",
    	"Chenda",
    	"Venu",
    	"Tempura",
    	"Sita",
    	"Yangqin",
    	"Ruan",
    	"Sheng",
    	"Dizi",
    	"Guzheng",
		"Wayang Kulit",
    	"Hari Raya\nAidilfitri",
    	"Hari Raya\nHaji",
    	"Hari Natal",
    	"Tahun Baru\nCina",
    	"Chap Goh Mei",
    	"Hari Wesak",
    	"Hari Gawai",
    	"Deepavali",
    	"Thaipusam",
    	"Hari Kuih Bulan",
	};

	/// <summary>
	/// Indices already shown this round; Start clears it because, being static, it would otherwise
	/// keep indices from an earlier round.
	/// </summary>
	private static ArrayList randList = new ArrayList();
	public static ArrayList betul = new ArrayList();
	public static ArrayList salah = new ArrayList();
	
	TimeManager timeM;
	GameObject page;
	static Vector3 dir = new Vector3(0,0,0);
	bool timeU = true;
	bool correct, pass, canTap;
	/// <summary>
	/// simpan indexes the name on screen and the one an answer is recorded under; temp holds the
	/// latest draw, with -1 meaning no unused names remain.
	/// </summary>
	int firstInd, temp, countCorr, countAll, simpan, countMuzik;
	public AudioClip clickBetol, counting, countingE, clickPass;
	
	void Start() {
		
		// SleepTimeout.NeverSleep keeps the screen awake.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		timeM = GameObject.Find("TimeText").GetComponent<TimeManager>();
		
		page = GameObject.Find("page");
		
		StartCoroutine(StartUp(1.5f));
		
		// Loads the configured round length into the shared timer, which StartUp enables only
		// after the countdown.
		TimeManager.timeLeft = SetTetapan.masa;
		
		betul.Clear ();
		salah.Clear ();
		randList.Clear ();
		
		// Clears every other category's results as well, so the static lists hold only this
		// round's answers.
		Animal.betul.Clear();
		Anime.betul.Clear();
		Sport.betul.Clear();
		Food.betul.Clear();
		Traditional.betul.Clear();
		Campur.betul.Clear();
		Movies.betul.Clear();
		Barang.betul.Clear();
		RandomCategory.betul.Clear();
		
		Animal.salah.Clear();
		Anime.salah.Clear();
		Sport.salah.Clear();
		Food.salah.Clear();
		Traditional.salah.Clear();
		Campur.salah.Clear();
		Movies.salah.Clear();
		Barang.salah.Clear();
		RandomCategory.salah.Clear();
	}
	/// <summary>
	/// Update starts this once, when time is up. The canTap and last-entry checks stop an item
	/// already answered from being recorded twice.
	/// </summary>
	private IEnumerator GoingToScore () {
		gameObject.GetComponent<Text> ().text = "Masa Tamat!";
		GameObject go = GameObject.Find ("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer> ();
		renderer.enabled = false;
		yield return new WaitForSeconds (2.0f);
		if (canTap && (salah.Count == 0 || (salah.Count > 0 && salah[salah.Count-1] != mly[simpan]))) {
			salah.Add (mly [simpan]);
		}
		Application.LoadLevel(13);
	}
	/// <summary>
	/// Hides the sprite and pauses two seconds on the final message before loading scene 13 by
	/// build index.
	/// </summary>
	private IEnumerator CompleteAll() {
		
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel(13);
	}
	/// <summary>
	/// Shows a one-second "Betul" screen, then displays the next unused name or ends the round. The
	/// body runs up to its first yield as soon as it is started, so canTap is false before Update
	/// reads input again.
	/// </summary>
	private IEnumerator Correct() {
		
		countCorr += 1;
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite();
		
		renderer.enabled = false;
		Camera.main.backgroundColor = new Color (0.0f, 0.639f, 0.533f);
		page.SetActive(false);
		
		canTap = false;
		
		AudioSource.PlayClipAtPoint(clickBetol, transform.position);
		gameObject.GetComponent<Text> ().text = "Betul";
		yield return new WaitForSeconds (1.0f);
		canTap = true;
		page.SetActive (true);
		Camera.main.backgroundColor = Color.cyan;
		temp = NewNumber (mly.Count - 1);
		simpan = temp;
		
		renderer.enabled = true;
		// The renderer is given an empty sprite, because this category shows its item as text
		// rather than as an image.
		renderer.sprite = sprite;
		
		if (temp != -1) {
			// Prefixing string.Empty converts the ArrayList element to a string for the label.
			gameObject.GetComponent<Text> ().text = string.Empty + mly[temp];
			
		}
		
		if (temp == -1) {
			gameObject.GetComponent<Text>().text = "Selesai semua!";
			StartCoroutine(CompleteAll());
			timeM.enabled = false;
		}
	}
	/// <summary>
	/// Mirrors Correct with a red background and the pass sound; Update has already put the skipped
	/// name in salah.
	/// </summary>
	private IEnumerator Pass() {
		
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite();
		
		renderer.enabled = false;
		Camera.main.backgroundColor = new Color (0.929f, 0.431f, 0.424f);
		page.SetActive(false);
		
		canTap = false;
		
		AudioSource.PlayClipAtPoint(clickPass, transform.position);
		gameObject.GetComponent<Text>().text = "Pas";
		yield return new WaitForSeconds(1.0f);
		canTap = true;
		page.SetActive(true);
		Camera.main.backgroundColor = Color.cyan;
		temp = NewNumber(mly.Count - 1);
		simpan = temp;
		
		renderer.enabled = true;
		renderer.sprite = sprite;
		
		if (temp != -1) {
			gameObject.GetComponent<Text>().text = string.Empty + mly[temp];
		}
		
		if (temp == -1) {
			gameObject.GetComponent<Text>().text = "Selesai semua!";
			StartCoroutine(CompleteAll());
			timeM.enabled = false;
		}
	}
	/// <summary>
	/// Shows the category title for the given seconds, then a 5-second countdown before enabling the timer
	/// and input.
	/// </summary>
	private IEnumerator StartUp (float second) {
		
		gameObject.GetComponent<Text> ().text = "Kebudayaan";
		yield return new WaitForSeconds (second);
		AudioSource.PlayClipAtPoint(counting, transform.position);
		for (int i = 5; i > 0; i--) {
			gameObject.GetComponent<Text> ().text = "Bersedia\n" + i;
			yield return new WaitForSeconds (1.0f);
		}
		Camera.main.backgroundColor = Color.cyan;
		timeM.enabled = true;
		canTap = true;
		GameObject.Find ("Time").GetComponent<Image> ().enabled = true;
		// Assumes mly has at least one name; otherwise NewNumber returns -1 and the mly lookup
		// below would fail.
		firstInd = NewNumber (mly.Count - 1);
		GameObject go = GameObject.Find ("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer> ();
		Sprite sprite = new Sprite ();
		renderer.sprite = sprite;
		
		gameObject.GetComponent<Text> ().text = string.Empty + mly[firstInd];
		simpan = firstInd;
	}
	/// <summary>
	/// Picks a random unused index in 0..r by retrying on repeats, and returns -1 once countAll
	/// reaches r + 1. Example: with r = 1 and 1 already taken, it draws until it gets 0; the call
	/// after that returns -1 at once.
	/// </summary>
	private int NewNumber(int r) {
		int ind = -1;
		
		while (ind == -1 && countAll != r + 1) {
			ind = Random.Range (0, r + 1);
			if (!randList.Contains (ind)) {
				randList.Add (ind);
				countAll += 1;
			}
			else {
				ind = -1;
			}
		}
		return ind;
	}
	void Update () {
		
		
		if (TimeManager.getTime () > 0) {
			timeU = false;
		} else {
			timeU = true;
		}
		
		
		// Input is ignored while the timer is disabled, which covers the opening countdown and the
		// end of the round.
		if (timeM.enabled == true && timeU == false) {
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch (0);
				
				correct = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x < Screen.width / 2 && canTap) || (dir.z >= 0.7 && canTap == true);
				pass = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x > Screen.width / 2 && canTap) || (dir.z <= -0.7 && canTap == true);
			} else {
				// With no touch the tilt alone decides, and a pass needs a stronger tilt (-0.9)
				// than a correct answer (0.6). The stored value also feeds the ±0.7 checks while a
				// finger is down.
				dir.z = Input.acceleration.z;
				pass = (dir.z <= -0.9) && (canTap == true);
				correct = (dir.z >= 0.6) && (canTap == true);
			}
		}
		
		if (timeU == false) {
			
			// countMuzik keeps the ten-second warning from repeating on each frame that getTime
			// reports 10.
			if (TimeManager.getTime() == 10 && countMuzik == 0) {
				AudioSource.PlayClipAtPoint(countingE, transform.position);
				countMuzik++;
			}
			
			if (correct == true) {
				
				// The shown name is recorded before Correct replaces simpan with the next draw.
				betul.Add (mly [simpan]);
				
				if (temp != -1) {
					
					StartCoroutine (Correct ());
				}
				if (temp == -1) {
					gameObject.GetComponent<Text>().text = "Selesai semua!";
					StartCoroutine(CompleteAll());
					timeM.enabled = false;
				}
			}
			else if (pass == true) {
				
				salah.Add (mly [simpan]);
				if (temp != -1) {
					StartCoroutine (Pass ());
				}
				if (temp == -1) {
					gameObject.GetComponent<Text>().text = "Selesai semua!";
					StartCoroutine(CompleteAll());
					timeM.enabled = false;
				}
			}
		} else if (timeM.enabled) {
			
			
			// Runs once, on the frame that time reaches zero, and stops the feedback coroutine.
			Handheld.Vibrate ();
			// Switching the timer off makes this branch run only once, and stopping coroutines
			// keeps a pending Correct or Pass from showing another name.
			timeM.enabled = false;
			StopAllCoroutines ();
			StartCoroutine (GoingToScore ());
		}
	}
}
