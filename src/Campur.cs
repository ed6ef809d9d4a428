/*
 * Runs one timed picture round. After a short countdown it shows the images paired with the mly
 * names in random order, without repeats. Each answer goes into the static betul or salah list; it
 * is given by tapping the left or right half of the screen or by tilting the device. Start resets
 * all state and launches StartUp. Update reads input each frame and starts the Correct or Pass
 * coroutine, which draws the next index through NewNumber. The round ends by loading scene 13 when
 * the names run out or time reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Campur : MonoBehaviour {

	/// <summary>
	/// The position of a name here is the index used for both the recorded name and the matching
	/// texture in images, so the two must stay in the same order.
	/// </summary>
	public static ArrayList mly = new ArrayList {
		"Memanah",
		"Badminton",
		"Baju Kurung",
		"Baju Melayu",
		"Pisang",
		"Batu Seremban",
		"Beruang",
		"Beyblade",
		"Burung",
		"Boboiboy",
		"Bola Kampung",
		"Bola Keranjang",
		"Bola Sepak",
		"Boling",
		"Burung Unta",
		"Card Captor Sakura",
		"Karom",
		"Kucing",
		"Catur",
		"Nasi Ayam",
		"Ayam",
		"Kelapa",
		"Congkak",
		"Buaya",
		"Karipap",
		"Basikal",
		"Dam Haji",
		"Rusa",
		"Detektif Conan",
		"Digimon",
		"Anjing",
		"Doraemon",
		"Dragon Ball",
		"Itik",
		"Dumpling",
		"Durian",
		"Gajah",
		"Ikan",
		"Ayam Goreng",
		"Gimnastik",
		"Zirafah",
		"Golf",
		"Gundam",
		"Hagemaru",
		"Bola Baling",
		"Hoki",
  		"Jambu",
    	"Kacang",
    	"Kampung Boy",
    	"Kayak",
    	"Kejar-kejar",
    	"Singa",
    	"Lompat Getah",
    	"Laili",
    	"Mahjung",
    	"Mangga",
    	"Manggis",
    	"Mickey Mouse",
    	"Monyet",
    	"Naruto",
    	"Nasi Lemak",
    	"Bola Jaring",
    	"Ninja Boy",
    	"One Piece",
    	"Orang Utan",
    	"Petanque",
    	"Nanas",
    	"Pingpong",
    	"Pokemon",
    	"Popeye",
    	"Prince of Tennis",
    	"Arnab",
    	"Rambutan",
    	"Badak Sumbu",
    	"Rock Climbing",
    	"Roti Canai",
    	"Ragbi",
    	"Sailor Moon",
    	"Sate",
    	"Sepak Takraw",
    	"Shaman King",
    	"Slam Dunk",
    	"Ular",
    	"Softball",
    	"Skuasy",
    	"Tupai",
    	"Belimbing",
    	"Renang",
    	"Tapir",
    	"Tarian Naga",
    	"Tarian Singa",
    	"Tenis",
    	"Harimau",
    	"Penyu",
    	"Kura-kura",
    	"Upin Ipin",
    	"Bola Tampar",
    	"Tembikai",
    	"Wau",
    	"Wei Qi",
    	"Xiang Qi",
    	"Yoyo",
    	"Yu-Gi-Oh",
    	"Kuda Belang",
	};

	/// <summary>
	/// Sized from mly when the component is created, so each name has one texture slot with the
	/// same index.
	/// </summary>
	public Texture2D[] images = new Texture2D[mly.Count];

	/// <summary>
	/// Indices already drawn by NewNumber this round; Start clears it because, being static, it
	/// would otherwise carry over from an earlier round.
	/// </summary>
	private static ArrayList randList = new ArrayList();
	/// <summary>
	/// Names answered correctly (betul) and passed or timed out (salah); being static, they are
	/// still readable after this component's scene is unloaded.
	/// </summary>
	public static ArrayList betul = new ArrayList();
	public static ArrayList salah = new ArrayList();

	TimeManager timeM;
	GameObject page;
	static Vector3 dir = new Vector3(0,0,0);
	bool timeU = true;
	bool correct, pass, canTap;
	/// <summary>
	/// simpan is the index of the item on screen and is what an answer is recorded under; temp is
	/// the result of the latest draw in Correct or Pass, where -1 means every index has been used.
	/// </summary>
	int firstInd, temp, countCorr, countAll, simpan, countMuzik;
	public AudioClip clickBetol, counting, countingE, clickPass;

	void Start() {

		// SleepTimeout.NeverSleep keeps the screen on during the countdown.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		timeM = GameObject.Find("TimeText").GetComponent<TimeManager>();
		
		page = GameObject.Find("page");

		StartCoroutine(StartUp(1.5f));

		// Copies the configured round length into the shared timer before it is enabled at the end
		// of StartUp.
		TimeManager.timeLeft = SetTetapan.masa;

		betul.Clear ();
		salah.Clear ();
		randList.Clear ();

		// Clears the results of every other category too, so only this round's answers remain in
		// any of the static lists.
		Animal.betul.Clear();
		Anime.betul.Clear();
		Cultural.betul.Clear();
		Sport.betul.Clear();
		Food.betul.Clear();
		Traditional.betul.Clear();
		Movies.betul.Clear();
		Barang.betul.Clear();
		RandomCategory.betul.Clear();

		Animal.salah.Clear();
		Anime.salah.Clear();
		Cultural.salah.Clear();
		Sport.salah.Clear();
		Food.salah.Clear();
		Traditional.salah.Clear();
		Movies.salah.Clear();
		Barang.salah.Clear();
		RandomCategory.salah.Clear();
	}
	/// <summary>
	/// Update starts this once, when time is up. The canTap and last-entry checks keep an item
	/// already answered from being added to salah again.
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
		// Scene 13 is loaded by build index, so reordering the build settings changes where the
		// round ends.
		Application.LoadLevel(13);
	}
	/// <summary>
	/// Hides the picture and waits two seconds so the final message can be read before the scene
	/// changes.
	/// </summary>
	private IEnumerator CompleteAll() {

		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel(13);
	}
	/// <summary>
	/// Shows a one-second feedback screen, then advances to the next unused picture or ends the
	/// round. StartCoroutine runs this body up to its first yield immediately, so canTap is already
	/// false when Update next recomputes input, and one tap cannot count twice.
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
		gameObject.GetComponent<Text> ().color = Color.white;
		gameObject.GetComponent<Text> ().text = "Betul";
		yield return new WaitForSeconds (1.0f);
		gameObject.GetComponent<Text> ().color = new Color (0.157f, 0.490f, 0.490f);
		canTap = true;
		page.SetActive (true);
		Camera.main.backgroundColor = Color.cyan;
		// Draws from all indices 0 to mly.Count - 1; a result of -1 means the list is exhausted
		// and is handled below.
		temp = NewNumber (mly.Count - 1);
		simpan = temp;

		renderer.enabled = true;
		if (temp != -1) {
			// The rectangle is 1000 by 1000 pixels from the corner, so each texture must be at
			// least that size. At 100 pixels per unit, the sprite is 10 units wide and is centred
			// on its pivot.
			sprite = Sprite.Create(images[temp], new Rect(0, 0,1000,1000), new Vector2(0.5f, 0.5f), 100f);
			renderer.sprite = sprite;
		}

		if (temp != -1) {
			gameObject.GetComponent<Text> ().text = string.Empty;

		}
		
		if (temp == -1) {
			gameObject.GetComponent<Text>().text = "Selesai semua!";
			StartCoroutine(CompleteAll());
			timeM.enabled = false;
		}
	}
	/// <summary>
	/// Same flow as Correct, with a red background and the pass sound; the item has already been
	/// added to salah by Update.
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
		gameObject.GetComponent<Text>().color = Color.white;
		gameObject.GetComponent<Text>().text = "Pas";
		yield return new WaitForSeconds(1.0f);
		gameObject.GetComponent<Text> ().color = new Color (0.157f, 0.490f, 0.490f);
		canTap = true;
		page.SetActive(true);
		Camera.main.backgroundColor = Color.cyan;
		temp = NewNumber(mly.Count - 1);
		simpan = temp;

		renderer.enabled = true;
		if (temp != -1) {
			sprite = Sprite.Create(images[temp], new Rect(0, 0,1000,1000), new Vector2(0.5f, 0.5f), 100f);
			renderer.sprite = sprite;
		}
		
		if (temp != -1) {
			gameObject.GetComponent<Text>().text = string.Empty;
		}
		
		if (temp == -1) {
			gameObject.GetComponent<Text>().text = "Selesai semua!";
			StartCoroutine(CompleteAll());
			timeM.enabled = false;
		}
	}
	/// <summary>
	/// Waits the given seconds on the category title, then counts down 5..1, one second each. Only after
	/// that does it enable the timer and input.
	/// </summary>
	private IEnumerator StartUp (float second) {

		gameObject.GetComponent<Text> ().text = "Gambar";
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
		// Assumes mly is not empty; with no names NewNumber would return -1 and the images lookup
		// below would fail.
		firstInd = NewNumber (mly.Count - 1);
		GameObject go = GameObject.Find ("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer> ();
		Sprite sprite = new Sprite ();
		sprite = Sprite.Create(images[firstInd], new Rect(0, 0,1000,1000), new Vector2(0.5f, 0.5f), 100f);
		renderer.sprite = sprite;
		
		gameObject.GetComponent<Text> ().text = string.Empty;
		simpan = firstInd;
	}
	/// <summary>
	/// Returns a random index in 0..r that has not been returned before, or -1 once all r + 1 have
	/// been used. It retries until it hits an unused value. Example: with r = 2 and 0 and 2 taken,
	/// it keeps drawing until it gets 1; after that countAll is 3, so the next call returns -1
	/// without drawing.
	/// </summary>
	private int NewNumber(int r) {
		int ind = -1;

		while (ind == -1 && countAll != r + 1) {
			// The integer overload of Random.Range excludes its upper bound, so r + 1 makes r
			// itself reachable.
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
	/// <summary>
	/// Each frame this turns touch or accelerometer input into the correct and pass flags, then
	/// acts on them while time remains.
	/// </summary>
	void Update () {


		if (TimeManager.getTime () > 0) {
			timeU = false;
		} else {
			timeU = true;
		}


		// Input is read only while the timer runs, so nothing registers during the StartUp
		// countdown or after the round has ended.
		if (timeM.enabled == true && timeU == false) {
			if (Input.touchCount > 0) {
				Touch touch = Input.GetTouch (0);

				// A single tap that ends on the left half counts as correct and one on the right
				// half as a pass. While a finger is down, the last stored tilt still counts using
				// the ±0.7 thresholds.
				correct = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x < Screen.width / 2 && canTap) || (dir.z >= 0.7 && canTap == true);
				pass = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x > Screen.width / 2 && canTap) || (dir.z <= -0.7 && canTap == true);
			} else {
				// dir.z is updated only when no finger is touching, so the tilt checks in the
				// touch branch use the value from the last untouched frame.
				dir.z = Input.acceleration.z;
				pass = (dir.z <= -0.9) && (canTap == true);
				correct = (dir.z >= 0.6) && (canTap == true);
			}
		}

		if (timeU == false) {

			// countMuzik makes the ten-second warning sound play only once, even though getTime
			// can report 10 for several frames.
			if (TimeManager.getTime() == 10 && countMuzik == 0) {
				AudioSource.PlayClipAtPoint(countingE, transform.position);
				countMuzik++;
			}

			if (correct == true) {

				// The name of the item currently shown is recorded before the next one is drawn.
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
			// Disabling the timer keeps this branch from running again on later frames, and
			// StopAllCoroutines keeps a pending Correct or Pass from drawing another item.
			timeM.enabled = false;
			StopAllCoroutines ();
			StartCoroutine (GoingToScore ());
		}
	}
}
