/*
 * Runs one timed round of a word-guessing game over a fixed list of animal names. Start resets the
 * shared result lists and launches StartUp, which counts down, enables the timer and shows a first
 * word drawn by NewNumber. Each frame, Update turns a tap on the left or right half of the screen,
 * or the phone's tilt, into the correct and pass flags. Either flag appends the shown word to
 * betul or salah and starts Correct or Pass, which show feedback for one second and then draw the
 * next unused word. The round ends by loading scene 13, either when every word has been drawn or
 * when the timer reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Animal : MonoBehaviour {
	/// <summary>
	/// NewNumber draws indices over the whole list (90 names), so adding or removing names changes
	/// the draw range with no other edit.
	/// </summary>
	public static ArrayList mly = new ArrayList (){
		"Gajah",
		"Tapir",
		"Kucing",
		"Ular",
		"Zirafah",
		"Burung",
		"Ayam",
		"Itik",
		"Orang Utan",
		"Harimau",
		"Singa",
		"Ikan",
		"Arnab",
		"Burung Unta",
		"Kuda Belang",
		"Anjing",
		"Tupai",
		"Buaya",
		"Rusa",
		"Kura-kura",
		"Penyu",
		"Monyet",
		"Badak Sumbu",
		"Beruang",
		"Tikus",
		"Helang",
		"Kancil",
		"Kerbau",
		"Angsa",
		"Biri-biri",
		"Kuda",
		"Keldai",
		"Biawak",
		"Cicak",
		"Landak",
		"Memerang",
		"Serigala",
		"Musang",
		"Badak Air",
		"Kanggaru",
		"Kelawar",
		"Burung Hantu",
		"Harimau Bintang",
		"Merak",
		"Labah-labah",
		"Lebah",
		"Kala Jengking",
		"Lipan",
		"Belalang",
		"Lalat",
		"Mentadak",
		"Anai-anai",
		"Nyamuk",
		"Tebuan",
		"Kumbang",
		"Semut",
		"Lipas",
		"Ulat Bulu",
		"Lintah",
		"Katak",
		"Ulat",
		"Pepatung",
		"Rama-rama",
		"Kutu",
		"Ikan Paus",
		"Ikan Lumba-lumba",
		"Ikan Jerung",
		"Sotong Kurita",
		"Tapak Sulaiman",
		"Kuda Laut",
		"Udang",
		"Kerang",
		"Ubur-ubur",
		"Ketam",
		"Khinzir",
		"Penguin",
		"Singa Laut",
		"Anjing Laut",
		"Bangau",
		"Burung Flamingo",
		"Merpati",
		"Panda",
		"Siput",
		"Unta",
		"Lembu",
		"Beruang Koala",
		"Beruang Kutub",
		"Sotong",
		"Tiram",
		"Kambing"
	};
	
	/// <summary>
	/// Indices already drawn this round. It is static, so Start must clear it before the first
	/// NewNumber call.
	/// </summary>
	private static ArrayList randList = new ArrayList ();
	/// <summary>
	/// Words recorded after a correct input. The list is public static, so it is still readable
	/// after scene 13 loads.
	/// </summary>
	public static ArrayList betul = new ArrayList ();
	public static ArrayList salah = new ArrayList ();
	/// <summary>
	/// Last accelerometer sample. It is refreshed only on frames without a touch, so the tilt terms
	/// on a touch frame test the previous value.
	/// </summary>
	private static Vector3 dir = new Vector3(0f, 0f, 0f);
	private TimeManager timeM;
	private GameObject page;
	private bool correct;
	private bool pass;
	private bool canTap;
	private int firstInd;
	/// <summary>
	/// Index from the latest NewNumber call made by Correct or Pass; -1 means the pool is
	/// exhausted. It starts at 0, so Update's -1 checks cannot fire before one of those coroutines
	/// has run.
	/// </summary>
	private int temp;
	private int countCorr;
	private int countAll;
	/// <summary>
	/// Index of the word on screen; Update and GoingToScore record mly[simpan].
	/// </summary>
	private int simpan;
	/// <summary>
	/// getTime stays at 10 for many frames, so this counter makes the clip play only once.
	/// </summary>
	private int countMuzik;
	public AudioClip clickBetol;
	public AudioClip counting;
	public AudioClip countingE;
	public AudioClip clickPass;
	private bool timeU = true;
	
	/// <summary>
	/// StartCoroutine runs StartUp at once only up to its first yield, which sets the title. The
	/// clears below therefore finish before any word is drawn. Clearing every category's lists
	/// leaves only this round's words in any of them.
	/// </summary>
	void Start() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		timeM = GameObject.Find("TimeText").GetComponent<TimeManager>();
		page = GameObject.Find("page");
		StartCoroutine(StartUp(1.5f));
		TimeManager.timeLeft = SetTetapan.masa;
		betul.Clear ();
		salah.Clear ();
		randList.Clear ();
		Anime.betul.Clear ();
		Cultural.betul.Clear ();
		Sport.betul.Clear ();
		Food.betul.Clear ();
		Traditional.betul.Clear ();
		Campur.betul.Clear ();
		Movies.betul.Clear ();
		Barang.betul.Clear ();
		RandomCategory.betul.Clear ();
		Anime.salah.Clear ();
		Cultural.salah.Clear ();
		Sport.salah.Clear ();
		Food.salah.Clear ();
		Traditional.salah.Clear ();
		Campur.salah.Clear ();
		Movies.salah.Clear ();
		Barang.salah.Clear ();
		RandomCategory.salah.Clear ();
	}
	
	void Update () {
		if(TimeManager.getTime() > 0) {
			timeU = false;
		} else {
			timeU = true;
		}

		// Input is read only while timeM is enabled, from the end of StartUp until the round ends.
		// At other times the flags keep their last values.
		if (timeM.enabled && timeU == false) {
			if(Input.touchCount > 0) {
				Touch touch = Input.GetTouch(0);
				// A finished single tap left of centre counts as correct, and one right of centre
				// counts as pass. A tap exactly at the midpoint sets neither. While Correct or
				// Pass runs, canTap is false, so both flags compute false.
				correct = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x < Screen.width/2 && canTap) || (dir.z >= 0.7 && canTap == true);
				pass = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x > Screen.width/2 && canTap) || (dir.z <= -0.7 && canTap == true);
		    } else {
				// Without a touch the thresholds differ: z ≥ 0.6 is correct and z ≤ -0.9 is pass.
				// For example, z = -0.8 sets neither.
				dir.z = Input.acceleration.z;
				pass = dir.z <= -0.9 && canTap == true;
				correct = dir.z >= 0.6 && canTap == true;
			}
		}

		if (timeU == false) {
			if(TimeManager.getTime() == 10 && countMuzik == 0) {
				AudioSource.PlayClipAtPoint(countingE, transform.position);
				countMuzik++;
			}
			// The word is recorded before the coroutine starts. Correct sets canTap false before
			// its first yield, so the next frame's flag is false and the word is not added twice.
			if(correct == true) {
				betul.Add(mly[simpan]);
				if(temp != -1) {
					StartCoroutine(Correct());
				}
				if(temp == -1) {
					gameObject.GetComponent<Text>().text = "Selesai semua!";
					StartCoroutine(CompleteAll());
					timeM.enabled = false;
				}
			} else if(pass == true) {
				salah.Add(mly[simpan]);
				if(temp != -1) {
					StartCoroutine(Pass());
				}
				if(temp == -1) {
					gameObject.GetComponent<Text>().text = "Selesai semua!";
					StartCoroutine(CompleteAll());
					timeM.enabled = false;
				}
			}
		} else if (timeU == true && timeM.enabled) {
			// This runs once, because disabling timeM makes the branch false on later frames.
			// StopAllCoroutines cancels any feedback in progress, so no new word is drawn and
			// CompleteAll is not started after the time-out.
			Handheld.Vibrate();
			timeM.enabled = false;
			StopAllCoroutines();
			StartCoroutine(GoingToScore());
		}
	}

	IEnumerator GoingToScore() {
		gameObject.GetComponent<Text>().text = "Masa Tamat!";
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;
		yield return new WaitForSeconds (2f);
		// The word still on screen goes to salah only if it was awaiting an answer (canTap) and is
		// not already salah's last entry.
		if(canTap && (salah.Count == 0 || (salah.Count > 0 && salah[salah.Count - 1] != mly[simpan]))) {
			salah.Add(mly[simpan]);
		}
		Application.LoadLevel(13);
	}

	IEnumerator CompleteAll() {
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;
		yield return new WaitForSeconds (2f);
		Application.LoadLevel(13);
	}
	
	/// <summary>
	/// Blocks input and shows feedback for one second. Then it draws the next index into both temp
	/// and simpan and gives the renderer a new empty Sprite. If NewNumber returns -1, it shows the
	/// finish text and starts CompleteAll instead.
	/// </summary>
	IEnumerator Correct() {
		countCorr++;
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite();
		renderer.enabled = false;
		Camera.main.backgroundColor = new Color(0f, 163f/255f, 136f/255f);
		page.SetActive (false);
		canTap = false;
		AudioSource.PlayClipAtPoint(clickBetol, transform.position);
		gameObject.GetComponent<Text>().color = Color.white;
		gameObject.GetComponent<Text>().text = "Betul";
		yield return new WaitForSeconds(1);
		gameObject.GetComponent<Text>().color = new Color(40f/255f, 125f/255f, 125f/255f);
		canTap = true;
		page.SetActive (true);
		Camera.main.backgroundColor = Color.cyan;
		temp = NewNumber(mly.Count-1);
		simpan = temp;
		renderer.enabled = true;
		renderer.sprite = sprite;
		if(temp != -1) {
			gameObject.GetComponent<Text>().text = "" + mly[temp];
		}
		if(temp == -1) {
			gameObject.GetComponent<Text>().text = "Selesai semua!";
			StartCoroutine(CompleteAll());
			timeM.enabled = false;
		}
	}
	
	/// <summary>
	/// Follows the same steps as Correct with the pass clip and colour, but does not increment
	/// countCorr.
	/// </summary>
	IEnumerator Pass() {
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite();
		renderer.enabled = false;
		Camera.main.backgroundColor = new Color(237f/255f, 110f/255f, 108f/255f);
		page.SetActive (false);
		canTap = false;
		AudioSource.PlayClipAtPoint(clickPass, transform.position);
		gameObject.GetComponent<Text>().color = Color.white;
		gameObject.GetComponent<Text>().text = "Pas";
		yield return new WaitForSeconds(1);
		gameObject.GetComponent<Text>().color = new Color(40f/255f, 125f/255f, 125f/255f);
		canTap = true;
		page.SetActive (true);
		Camera.main.backgroundColor = Color.cyan;
		temp = NewNumber(mly.Count-1);
		simpan = temp;
		renderer.enabled = true;
		renderer.sprite = sprite;
		if(temp != -1) {
			gameObject.GetComponent<Text>().text = "" + mly[temp];
		}
		if(temp == -1) {
			gameObject.GetComponent<Text>().text = "Selesai semua!";
			StartCoroutine(CompleteAll());
			timeM.enabled = false;
		}
	}
	
	/// <summary>
	/// Shows the title for `second` seconds, then counts down from five at one second per step.
	/// With 1.5 s, the first word appears about 6.5 s after Start. Only then do timeM and canTap
	/// become enabled, which lets Update read input.
	/// </summary>
	IEnumerator StartUp(float second) {
		GetComponent<Text>().text = "Haiwan";
		yield return new WaitForSeconds(second);
		AudioSource.PlayClipAtPoint(counting, transform.position);
		for(int i = 5; i > 0; i--) {
			GetComponent<Text>().text = "Bersedia" + "\n" + i;
			yield return new WaitForSeconds (1);
		}
		Camera.main.backgroundColor = Color.cyan;
		timeM.enabled = true;
		canTap = true;
		GameObject.Find("Time").GetComponent<Image>().enabled = true;
		firstInd = NewNumber(mly.Count-1);
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite();
		renderer.sprite = sprite;
		GetComponent<Text>().text = "" + mly[firstInd];
		simpan = firstInd;
	}
	
	/// <summary>
	/// Draws random indices from 0 to r until one not in randList appears, then records and returns
	/// it. Random.Range with ints excludes its upper bound, hence r+1. Once countAll reaches r+1,
	/// it returns -1 without looping. With r = 89, the last draw retries until it hits the single
	/// remaining index.
	/// </summary>
	int NewNumber(int r) {
		int number = -1;
		while(number == -1 && countAll != r+1) {
			number = Random.Range(0, r+1);
			if(!randList.Contains(number)) {
				randList.Add(number);
				countAll++;
			}
			else {
				number = -1;
			}
		}
		return number;
	}
}
