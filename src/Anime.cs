/*
 * Plays a timed round of guessing anime and cartoon titles. Start clears the static result lists
 * of every category and starts StartUp, whose countdown enables the timer and input and shows the
 * first title. Update turns the player's tap or tilt into a correct or pass decision and records
 * the current title in betul or salah. Correct or Pass then pause for a second and show another
 * title chosen by NewNumber. When NewNumber runs out of titles, or the timer reaches zero, the
 * component waits two seconds and loads scene 13.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/*
 * Handle the Correct and Pass button by the Player
 * Shake their phone back and forth for Correct
 * Shake their phone up and down for Pass
 */
public class Anime : MonoBehaviour {
	/// <summary>
	/// Titles shown on the Text component; an embedded \n splits a long title over two lines.
	/// NewNumber draws over all 92 entries.
	/// </summary>
	public static ArrayList mly = new ArrayList (){
		"Upin Ipin",
		"Kampung Boy",
		"Bola Kampung",
		"Dragon Ball",
		"Digimon",
		"Kacang",
		"Pokemon",
		"Boboiboy",
		"Doraemon",
		"Naruto",
		"Detective Conan",
		"Ninja Boy",
		"Hagemaru",
		"Yu-Gi-Oh",
		"Shaman King",
		"Sailor Moon",
		"Sakura",
		"Popeye",
		"Mickey Mouse",
		"Bleach ",
		"One Piece",
		"Prince Of\nTennis",
		"Slam Dunk",
		"Gundam",
		"Beyblade",
		"Atashinchi",
		"Mickey Mouse",
		"Kiteretsu",
		"Blue Dragon",
		"Death Note",
		"Bakuman",
		"Monster",
		"Samurai X",
		"City Hunter",
		"Ranma 1/2",
		"School Rumble",
		"Inuyasha",
		"Kaiba",
		"The Slayers",
		"Kimi Ni Todoke",
		"Touch",
		"Toradora",
		"Dora Explorer",
		"Pada\nZaman Dahulu",
		"Puteri",
		"Chalkzone",
		"Barney\nand Friends",
		"Hey Alnord",
		"Finesse\nand Ferb",
		"Despicable Me",
		"Cinderella",
		"Snow White",
		"Frozen",
		"Ratatouille",
		"Tangled",
		"Aladdin",
		"Sleeping Beauty",
		"Big Hero 6",
		"Ice Age",
		"Madagascar",
		"Car",
		"Turbo",
		"Monster Inc",
		"Spongebob",
		"Invisible Man",
		"The Incredibles",
		"Kung\nFu Panda",
		"Cat and Dog",
		"Wonderpets",
		"Air Gear",
		"Astro Boy",
		"Angelic Layer",
		"Crayon\nShin Chan",
		"Dinosaur King",
		"Dr Slump",
		"Fairy Tail",
		"Duel Masters",
		"Hamtaro",
		"Hello Kitty",
		"Inazuma Eleven",
		"Kekkaishi",
		"K-On",
		"Ninja Hattori",
		"Parman",
		"Powerpuff Girls",
		"Dexter Laboratory",
		"Flinstones",
		"Scooby-Doo",
		"The Adam’s\nFamily",
		"Oggy and\nThe Cockroaches",
		"Jimmy Neutron",
		"UFO Baby"
	};
	
	/// <summary>
	/// Static set of indices already shown. Start clears it, so each round can draw the full list
	/// again.
	/// </summary>
	private static ArrayList randList = new ArrayList ();
	/// <summary>
	/// Titles recorded after a correct input. The list is public static, so it is not reset by the
	/// scene load at the end of the round.
	/// </summary>
	public static ArrayList betul = new ArrayList ();
	public static ArrayList salah = new ArrayList ();
	/// <summary>
	/// Tilt sample stored between frames. Touch frames do not refresh it, so their tilt check uses
	/// the last value read without a touch.
	/// </summary>
	private static Vector3 dir = new Vector3 (0f, 0f, 0f);
	private TimeManager timeM;
	private GameObject page;
	private bool correct;
	private bool pass;
	private bool canTap;
	private int firstInd;
	/// <summary>
	/// Result of the NewNumber call in Correct or Pass; -1 signals that every title has been used.
	/// </summary>
	private int temp;
	private int countCorr;
	private int countAll;
	/// <summary>
	/// Index of the title currently displayed. Update and GoingToScore use it to record that title.
	/// </summary>
	private int simpan;
	/// <summary>
	/// Ensures the ten-seconds-left clip plays on only the first frame that reports 10.
	/// </summary>
	private int countMuzik;
	public AudioClip clickBetol;
	public AudioClip counting;
	public AudioClip countingE;
	public AudioClip clickPass;
	private bool timeU = true;

	/// <summary>
	/// StartUp runs only until its first yield inside StartCoroutine, so all the lists are cleared
	/// before NewNumber is first called. Clearing the other categories' lists too means results
	/// from an earlier round in another category cannot remain.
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
		Animal.betul.Clear ();
		Cultural.betul.Clear ();
		Sport.betul.Clear ();
		Food.betul.Clear ();
		Traditional.betul.Clear ();
		Campur.betul.Clear ();
		Movies.betul.Clear ();
		Barang.betul.Clear ();
		RandomCategory.betul.Clear ();
		Animal.salah.Clear ();
		Cultural.salah.Clear ();
		Sport.salah.Clear ();
		Food.salah.Clear ();
		Traditional.salah.Clear ();
		Campur.salah.Clear ();
		Movies.salah.Clear ();
		Barang.salah.Clear ();
		RandomCategory.salah.Clear ();
    }

    void Update() {
		if(TimeManager.getTime() > 0) {
			timeU = false;
		} else {
			timeU = true;
		}

		// Flags are updated only after StartUp enables timeM and while time remains. Afterwards
		// they hold their last values.
		if (timeM.enabled && timeU == false) {
				if (Input.touchCount > 0) {
					Touch touch = Input.GetTouch(0);
					// On a finished single tap, the left half means correct and the right half
					// means pass. canTap is false during feedback, so a tap then is ignored.
					correct = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x < Screen.width / 2 && canTap) || (dir.z >= 0.7 && canTap == true);
					pass = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x > Screen.width / 2 && canTap) || (dir.z <= -0.7 && canTap == true);
				} else {
					// A tilt with z of 0.6 or more counts as correct, and z of -0.9 or less counts
					// as pass. A value between them, such as 0.3, leaves both flags false.
					dir.z = Input.acceleration.z;
					pass = dir.z <= -0.9 && canTap == true;
					correct = dir.z >= 0.6 && canTap == true;
				}
		}

		if (timeU == false) {
			if (TimeManager.getTime () == 10 && countMuzik == 0) {
				AudioSource.PlayClipAtPoint (countingE, transform.position);
				countMuzik++;
			}
			// Records the title, then starts feedback. Correct clears canTap before its first
			// yield, so this branch does not repeat on the following frame.
			if (correct == true) {
				betul.Add(mly[simpan]);
				if (temp != -1) {
					StartCoroutine (Correct ());
				}
				if (temp == -1) {
					gameObject.GetComponent<Text> ().text = "Selesai semua!";
					StartCoroutine (CompleteAll ());
					timeM.enabled = false;
                }
			} else if (pass == true) {
				salah.Add(mly[simpan]);
				if (temp != -1) {
					StartCoroutine (Pass ());
				}
				if (temp == -1) {
					gameObject.GetComponent<Text> ().text = "Selesai semua!";
					StartCoroutine (CompleteAll ());
					timeM.enabled = false;
                }
			}
		} else if (timeU == true && timeM.enabled) {
			// Disabling timeM makes this time-out branch run once. StopAllCoroutines prevents an
			// unfinished Correct or Pass from drawing another title or starting CompleteAll.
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
		// An unanswered title (canTap still true) is added to salah, unless it is already the last
		// entry there.
		if (canTap && (salah.Count == 0 || (salah.Count > 0 && salah [salah.Count - 1] != mly [simpan]))) {
			salah.Add (mly [simpan]);
		}
		Application.LoadLevel (13);
	}

	IEnumerator CompleteAll() {
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;
		yield return new WaitForSeconds (2f);
		Application.LoadLevel(13);
	}

	/// <summary>
	/// Counts the answer, hides the sprite and disables input, then shows feedback for one second.
	/// Afterwards it draws the next title into temp and simpan, or ends the round with CompleteAll
	/// when NewNumber reports -1.
	/// </summary>
	IEnumerator Correct() {
		countCorr++;
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite();
        renderer.enabled = false;
        Camera.main.backgroundColor = new Color(0f, 163f / 255f, 136f / 255f);
        page.SetActive(false);
        canTap = false;
        AudioSource.PlayClipAtPoint(clickBetol, transform.position);
        gameObject.GetComponent<Text>().text = "Betul";
        yield return new WaitForSeconds(1);
		canTap = true;
        page.SetActive(true);
        Camera.main.backgroundColor = Color.cyan;
		temp = NewNumber(mly.Count-1);
		simpan = temp;
		renderer.enabled = true;
		renderer.sprite = sprite;
		if (temp != -1) {
			gameObject.GetComponent<Text> ().text = "" + mly [temp];
		}
		if (temp == -1) {
			gameObject.GetComponent<Text> ().text = "Selesai semua!";
			StartCoroutine (CompleteAll ());
			timeM.enabled = false;
        }
    }

	/// <summary>
	/// Follows the same pause and draw as Correct with the pass sound and colour, and leaves
	/// countCorr unchanged.
	/// </summary>
	IEnumerator Pass() {
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite();
		renderer.enabled = false;
		Camera.main.backgroundColor = new Color(237f / 255f, 110f / 255f, 108f / 255f);
		page.SetActive(false);
		canTap = false;
		AudioSource.PlayClipAtPoint(clickPass, transform.position);
		gameObject.GetComponent<Text>().text = "Pas";
		yield return new WaitForSeconds(1);
		canTap = true;
		page.SetActive(true);
		Camera.main.backgroundColor = Color.cyan;
		temp = NewNumber(mly.Count - 1);
		simpan = temp;
		renderer.enabled = true;
		renderer.sprite = sprite;
		if (temp != -1) {
			gameObject.GetComponent<Text>().text = "" + mly[temp];
		}
		if (temp == -1) {
			gameObject.GetComponent<Text>().text = "Selesai semua!";
			StartCoroutine(CompleteAll());
			timeM.enabled = false;
		}
    }

	/// <summary>
	/// The 1.5 s title plus five one-second countdown steps puts the first title on screen about
	/// 6.5 s after Start. Enabling timeM and canTap here is what starts input handling in Update.
	/// </summary>
	IEnumerator StartUp(float second) {
		GetComponent<Text>().text = "Anime & Kartun";
        yield return new WaitForSeconds(second);
        AudioSource.PlayClipAtPoint(counting, transform.position);
        for (int i = 5; i > 0; i--) {
            GetComponent<Text>().text = "Bersedia" + "\n" + i;
            yield return new WaitForSeconds(1);
        }
        Camera.main.backgroundColor = Color.cyan;
        timeM.enabled = true;
        canTap = true;
        GameObject.Find("Time").GetComponent<Image>().enabled = true;
		// The list is non-empty and randList was just cleared, so this first draw cannot return
		// -1.
		firstInd = NewNumber(mly.Count - 1);
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        Sprite sprite = new Sprite();
        renderer.sprite = sprite;
        GetComponent<Text>().text = "" + mly[firstInd];
		simpan = firstInd;
	}

	/// <summary>
	/// Rejection sampling: it picks a random index in 0..r (Random.Range excludes r+1) and retries
	/// while the index is already in randList. When countAll equals r+1, every index is used and it
	/// returns -1 at once.
	/// </summary>
	int NewNumber(int r) {
		int number = -1;
		while (number == -1 && countAll != r + 1) {
			number = Random.Range (0, r + 1);
			if (!randList.Contains (number)) {
				randList.Add (number);
				countAll++;
			} else {
				number = -1;
			}
		}
		return number;
	}
}
