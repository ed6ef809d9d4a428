/*
 * Runs one timed round of naming foods drawn from a fixed static list. Start empties the shared
 * result lists, then StartUp shows a title and a countdown, starts the timer and puts the first
 * random item on screen. Each frame Update reads a tap or a tilt, files the current item as
 * answered or passed, and starts Correct or Pass. Those show feedback for one second, then draw
 * the next unused index through NewNumber. The round loads scene 13 when every item has been drawn
 * or when the time runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Food : MonoBehaviour {
	public static ArrayList mly;
	/// <summary>
	/// Indices already drawn this round. NewNumber fills it, so no item is shown twice.
	/// </summary>
	private static ArrayList randList;

	/// <summary>
	/// Items answered correctly, in answer order. They are static, so they outlive this component.
	/// </summary>
	public static ArrayList betul;
	/// <summary>
	/// Items passed, plus the item left on screen at time-out.
	/// </summary>
	public static ArrayList salah;


	private static Vector3 dir;
	private TimeManager timeM;
	private GameObject page;
	private bool correct = false;
	private bool pass = false;
	private bool timeU = true;
	/// <summary>
	/// False until the countdown ends and during each one-second feedback, so no input counts then.
	/// </summary>
	private bool canTap;
	
	private int firstInd;
	/// <summary>
	/// Result of the latest draw, where -1 means every index is used. It starts at 0, so the first
	/// answer always goes through Correct or Pass.
	/// </summary>
	private int temp;
	private int countCorr = 0;
	/// <summary>
	/// Count of distinct indices drawn. NewNumber stops drawing once it reaches the list size.
	/// </summary>
	private int countAll = 0;
	/// <summary>
	/// Index in mly of the item now on screen.
	/// </summary>
	private int simpan;

	public AudioClip clickBetol;
	public AudioClip counting;
	public AudioClip countingE;
	public AudioClip clickPass;
	/// <summary>
	/// Keeps the ten-second clip from playing more than once.
	/// </summary>
	private int countMuzik = 0;
	
	void Start(){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		timeM = GameObject.Find ("TimeText").GetComponent<TimeManager>();
		page = GameObject.Find ("page");	
		StartCoroutine(StartUp (1.5f));
		TimeManager.timeLeft = SetTetapan.masa;

		// These lists are static and keep their items from the last round unless they are cleared
		// here.
		betul.Clear ();
		salah.Clear ();
		randList.Clear ();

		// The other categories' static result lists are emptied too.
		Animal.betul.Clear ();
		Anime.betul.Clear ();
		Cultural.betul.Clear ();
		Sport.betul.Clear ();
		Traditional.betul.Clear ();
		Campur.betul.Clear ();
		Movies.betul.Clear ();
		Barang.betul.Clear ();
		RandomCategory.betul.Clear ();

		Animal.salah.Clear ();
		Anime.salah.Clear ();
		Cultural.salah.Clear ();
		Sport.salah.Clear ();
		Traditional.salah.Clear ();
		Campur.salah.Clear ();
		Movies.salah.Clear ();
		Barang.salah.Clear ();
		RandomCategory.salah.Clear ();
	}

	void Update(){
		if (TimeManager.getTime () > 0) {
			timeU = false;
		} else {
			timeU = true;
		}
		
		if(timeM.enabled && !timeU){
			if (Input.touchCount>0){
				Touch touch = Input.GetTouch(0);
				// A single tap counts as correct on the left half and as pass on the right.
				// Integer division means a tap exactly at Screen.width/2, such as x=540 on a 1080
				// screen, counts as neither.
				correct = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x<Screen.width/2 && canTap == true);
				pass = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x>Screen.width/2 && canTap == true);
			}
			else
			{
				// With no touch, the tilt decides: z at or below -0.9 passes, z at or above 0.6 is
				// correct, and anything between does nothing.
				dir.z = Input.acceleration.z;
				pass = (dir.z<= -0.9 && canTap == true);
				correct = (dir.z>= 0.6 && canTap == true);
			}
		}

		
		if(!timeU){
			// Compares with exactly 10, so it depends on getTime returning that value on some
			// frame.
			if (TimeManager.getTime() == 10 && countMuzik == 0){
				AudioSource.PlayClipAtPoint(countingE, transform.position);
				countMuzik++;
			}
			if(correct)
			{
				// A coroutine runs to its first yield at once, so Correct sets canTap false before
				// the next frame. This keeps one gesture from being recorded twice.
				Food.betul.Add(Food.mly[simpan]);
				if(temp!=-1)
				StartCoroutine(Correct ());
				if(temp==-1){
				gameObject.GetComponent<UnityEngine.UI.Text>().text = "Selesai semua!";
				StartCoroutine(CompleteAll ());
				timeM.enabled = false;
				}
			}
			else if(pass)
			{
				Food.salah.Add(Food.mly[simpan]);
				if(temp!=-1)
				StartCoroutine(Pass());
				if(temp==-1){
					gameObject.GetComponent<UnityEngine.UI.Text>().text = "Selesai semua!";	
					StartCoroutine(CompleteAll ());
					timeM.enabled = false;
				}
			}
		}
		else if (timeM.enabled)
		{
			// Runs once, on the frame that time reaches zero; the feedback coroutine is stopped so it
			// draws no item after the time-out.
			Handheld.Vibrate();
			timeM.enabled = false;
			
			StopAllCoroutines();
			StartCoroutine(GoingToScore());
		}

	}
	//======================================
	//============ GOING TO SCORE ==========
	IEnumerator GoingToScore(){
		gameObject.GetComponent<UnityEngine.UI.Text>().text = "Masa Tamat!";	
		
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;
		
		yield return new WaitForSeconds(2f);
		
		// If canTap is false, feedback is running and the current item was already filed. The
		// last-entry check also keeps the same item from being added twice.
		if(canTap && !(Food.salah.Count>0 && Food.salah[Food.salah.Count-1] == Food.mly[simpan]))
		{
			Food.salah.Add(Food.mly[simpan]);
		}
		
		Application.LoadLevel(13);
	}

	IEnumerator CompleteAll(){
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		renderer.enabled = false;

		yield return new WaitForSeconds(2f);

		Application.LoadLevel(13);
	}

	IEnumerator Correct() {
		countCorr++;
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		// An empty Sprite replaces whatever image the renderer held.
		Sprite sprite = new Sprite();
		renderer.enabled = false;
		
		Camera.main.backgroundColor = new Color(0/255f,163/255f,136/255f);

		page.SetActive(false);
		canTap = false;
		AudioSource.PlayClipAtPoint(clickBetol, transform.position);
		gameObject.GetComponent<UnityEngine.UI.Text>().color = Color.white;
		gameObject.GetComponent<UnityEngine.UI.Text>().text = "Betul";
		
		yield return new WaitForSeconds(1f);
		gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(40/255f,125/255f,125/255f);
		canTap = true;
		page.SetActive(true);
		Camera.main.backgroundColor = Color.cyan;
		// Count-1 is the highest index. With 72 items, r is 71 and the draw covers 0 to 71.
		temp = NewNumber(Food.mly.Count-1);
		simpan = temp;
		renderer.enabled = true;
		
		renderer.sprite = sprite;
		
		
		if(temp!=-1)
		gameObject.GetComponent<UnityEngine.UI.Text>().text = ""+Food.mly[temp];
		if(temp==-1)
		{
			gameObject.GetComponent<UnityEngine.UI.Text>().text = "Selesai semua!";
			StartCoroutine(CompleteAll ());
			timeM.enabled = false;
		}
	}
	
	/// <summary>
	/// Same flow as Correct, but with a red background and the pass clip, and without counting.
	/// </summary>
	IEnumerator Pass() {
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite();
		renderer.enabled = false;
		
		Camera.main.backgroundColor = new Color(237/255f,110/255f,108/255f);
		
		page.SetActive(false);
		canTap = false;
		AudioSource.PlayClipAtPoint(clickPass, transform.position);
		gameObject.GetComponent<UnityEngine.UI.Text>().color = Color.white;
		gameObject.GetComponent<UnityEngine.UI.Text>().text = "Pas";
		
		yield return new WaitForSeconds(1f);
		gameObject.GetComponent<UnityEngine.UI.Text>().color = new Color(40/255f,125/255f,125/255f);
		canTap = true;
		page.SetActive(true);
		Camera.main.backgroundColor = Color.cyan;
		temp = NewNumber(Food.mly.Count-1);
		simpan = temp;
		renderer.enabled = true;
		
		renderer.sprite = sprite;
		
		if(temp!=-1)
		gameObject.GetComponent<UnityEngine.UI.Text>().text = ""+Food.mly[temp];
		if(temp==-1)
		{
			gameObject.GetComponent<UnityEngine.UI.Text>().text = "Selesai semua!";
			StartCoroutine(CompleteAll ());
			timeM.enabled = false;
		}
	}

		
/// <summary>
/// The timer and input stay off until the title and the five-step countdown have finished.
/// </summary>
IEnumerator StartUp(float second) {
	gameObject.GetComponent<UnityEngine.UI.Text>().text = "Makanan &\nBuah-buahan";
	
	yield return new WaitForSeconds(second);
	AudioSource.PlayClipAtPoint(counting, transform.position);
	// Counts down from 5 to 1, one second per step, after the title shows for the given seconds.
	for(int j=5;j>0;j--){
		gameObject.GetComponent<UnityEngine.UI.Text>().text = "Bersedia\n"+j;
		yield return new WaitForSeconds(1f);
	}

		Camera.main.backgroundColor = Color.cyan;
		timeM.enabled = true;
		canTap = true;
		
		GameObject.Find ("Time").GetComponent<UnityEngine.UI.Image>().enabled = true;
		
		// randList was emptied in Start, so this draw can return any index.
		firstInd = NewNumber(Food.mly.Count-1);
		
		GameObject go = GameObject.Find("GameObject");
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = new Sprite();
		renderer.sprite = sprite;
		
		gameObject.GetComponent<UnityEngine.UI.Text>().text = ""+Food.mly[firstInd];
		simpan = firstInd;
	}

/// <summary>
/// Draws random indices in 0..r until it finds one not in randList, then records it. After all r+1
/// have been drawn it returns -1 at once. Example: with r=71, the 73rd call returns -1.
/// </summary>
private int NewNumber(int r){
	int ret = -1;
	while (ret==-1 && countAll!=r+1)
	{
		ret = UnityEngine.Random.Range(0,r+1);
		if(!randList.Contains(ret))
		{
			randList.Add(ret);
			countAll++;
		}
		else
			ret = -1;
	}
	
	return ret;
}

	/// <summary>
	/// Runs once, before the class is first used, so every later Start has lists to clear.
	/// </summary>
	static Food(){
		ArrayList mly1 = new ArrayList();
		mly1.Add("Nasi Lemak");
		mly1.Add("Roti Canai");
		mly1.Add("Nasi Ayam");
		mly1.Add("Sate");
		mly1.Add("Ayam Goreng");
		mly1.Add("Karipap");
		mly1.Add("Char Kway Teow");
		mly1.Add("Nasi Tomato");
		mly1.Add("Muruku");
		mly1.Add("Capati");
		mly1.Add("Dumpling");
		mly1.Add("Durian");
		mly1.Add("Rambutan");
		mly1.Add("Mangga");
		mly1.Add("Pisang");
		mly1.Add("Mata Kucing");
		mly1.Add("Kelapa");
		mly1.Add("Tembikai");
		mly1.Add("Laici");
		mly1.Add("Nanas");
		mly1.Add("Jambu");
		mly1.Add("Belimbing");
		mly1.Add("Manggis");
		mly1.Add("ABC");
		mly1.Add("Betik");
		mly1.Add("Kentang");
		mly1.Add("Nangka");
		mly1.Add("Cempedak");
		mly1.Add("Pulasan");
		mly1.Add("Tebu");
		mly1.Add("Kacang");
		mly1.Add("Ciku");
		mly1.Add("Langsat");
		mly1.Add("Lai");
		mly1.Add("Anggur");
		mly1.Add("Labu");
		mly1.Add("Jagung");
		mly1.Add("Lobak");
		mly1.Add("Cendawan");
		mly1.Add("Kuih Lapis");
		mly1.Add("Dodol");
		mly1.Add("Lemang");
		mly1.Add("Pai");
		mly1.Add("Donat");
		mly1.Add("Kek");
		mly1.Add("Puding");
		mly1.Add("Piza");
		mly1.Add("Roti");
		mly1.Add("Bubur");
		mly1.Add("Nasi Goreng");
		mly1.Add("Telur Dadar");
		mly1.Add("Laksa");
		mly1.Add("Ikan Goreng");
		mly1.Add("Mi Goreng");
		mly1.Add("Gulai Ayam");
		mly1.Add("Roti Tisu");
		mly1.Add("Kuih Bulan");
		mly1.Add("Pisang Goreng");
		mly1.Add("Keropok Lekor");
		mly1.Add("Murtabak");
		mly1.Add("Roti John");
		mly1.Add("Burger");
		mly1.Add("Nasi Kerabu");
		mly1.Add("Tom Yam");
		mly1.Add("Roti Boom");
		mly1.Add("Kebab");
		mly1.Add("Mi Segera");
		mly1.Add("KFC");
		mly1.Add("McDonald's");
		mly1.Add("Burger King");
		mly1.Add("A&W");
		mly1.Add("Pizza Hut");
		mly = mly1;
		

		randList = new ArrayList();
		betul = new ArrayList();
		salah = new ArrayList();
		
		dir = new Vector3(0.0f, 0.0f, 0.0f);
	}
}
