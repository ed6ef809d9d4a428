/*
 * Runs one round of the sports word game. A fixed list of 50 words is drawn in random order by
 * NewNumber, which returns unused indices; the shown word's index is kept in `simpan`. After a
 * title and a five-second countdown (StartUp) the timer starts, and each frame Update turns a tap
 * on the left or right half of the screen, or a tilt, into correct or pass, records the word in
 * `betul` or `salah`, and runs a one-second feedback coroutine that blocks input through `canTap`
 * before showing the next word. The round ends when time runs out or no words remain, and scene 13
 * is loaded with the results left in the static lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sport : MonoBehaviour {
    public static ArrayList mly = new ArrayList()
    {
        "Boling",
        "Badminton",
        "Memanah",
        "Bola Baling",
        "Bola Jaring",
        "Bola Keranjang",
        "Bola Tampar",
        "Bola Sepak",
        "Renang",
        "Hoki",
        "Sepak Takraw",
        "Golf",
        "Basikal",
        "Tenis",
        "Pingpong",
        "Ragbi",
        "Kayak",
        "Softball",
        "Petanque",
        "Gimnastik",
        "Skuasy",
        "Rock Climbing",
        "Lompat Tinggi",
        "Lempar Cakera",
        "Menembak",
        "Kriket",
        "Lumba Lari",
        "Lompat Galah",
        "Gusti",
        "Tinju",
        "Lontar Peluru",
        "Lontar Lembing",
        "Angkat Berat",
        "Lompat Jauh",
        "Perahu Layar",
        "Besbol",
        "Hoki Ais",
        "Futsal",
        "Abseiling",
        "Flying Fox",
        "Payung Terjun",
        "Bungee Jumping",
        "Go Kart",
        "Jungle Tracking",
        "Water Rafting",
        "ATV Quad Bike",
        "Skydiving",
        "Flyboarding",
        "Zorbing",
        "Paragliding"
    };
    /// <summary>
    /// Indices already drawn this round; static, so Start has to clear it.
    /// </summary>
    private static ArrayList randList = new ArrayList();
    /// <summary>
    /// Static, so the words answered correctly and the words passed stay readable after the scene
    /// changes.
    /// </summary>
    public static ArrayList betul = new ArrayList();
    public static ArrayList salah = new ArrayList();
    /// <summary>
    /// Only `z` is used: the last accelerometer reading, refreshed only on frames with no touch.
    /// </summary>
    private static Vector3 dir = new Vector3(0, 0, 0);

    private TimeManager timeM;
    private GameObject page;
    private bool correct;
    private bool pass;
    /// <summary>
    /// True until the timer reports more than zero whole seconds.
    /// </summary>
    private bool timeU = true;
    private bool canTap;
    /// <summary>
    /// Index of the next word, or -1 once every word has been drawn.
    /// </summary>
    private int firstInd;
    private int temp;
    private int countCorr;
    /// <summary>
    /// How many indices NewNumber has handed out; reaching the list size makes it return -1.
    /// </summary>
    private int countAll;
    private int simpan;
    /// <summary>
    /// Ensures the ten-second warning clip plays only once.
    /// </summary>
    private int countMuzik = 0;

    public AudioClip clickBetol;
    public AudioClip counting;
    public AudioClip countingE;
    public AudioClip clickPass;

    // Use this for initialization
    void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        timeM = GameObject.Find("TimeText").GetComponent<TimeManager>();
        page = GameObject.Find("page");

        StartCoroutine(StartUp(1.5f));
        // Round length comes from the settings screen.
        TimeManager.timeLeft = SetTetapan.masa;

        //Hasil betul dan salah
        betul.Clear();
        salah.Clear();

        randList.Clear(); //kosongkan random

        //kosongkan list yang lain
        Animal.betul.Clear();
        Anime.betul.Clear();
        Cultural.betul.Clear();
        Food.betul.Clear();
        Traditional.betul.Clear();
        Campur.betul.Clear();
        Movies.betul.Clear();
        Barang.betul.Clear();
        RandomCategory.betul.Clear();

        Animal.salah.Clear();
        Anime.salah.Clear();
        Cultural.salah.Clear();
        Food.salah.Clear();
        Traditional.salah.Clear();
        Campur.salah.Clear();
        Movies.salah.Clear();
        Barang.salah.Clear();
        RandomCategory.salah.Clear();
    }
    
    void Update () {
        // getTime truncates, so with 0.9 s left it returns 0 and the time already counts as up.
        if (TimeManager.getTime() > 0)
        {
            timeU = false;
        }
        else
            timeU = true;

        // Input is read only while the timer is enabled and running.
        if (timeM.enabled == true && timeU == false)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                // Correct is a single tap ending on the left half, or a stored tilt z of at least
                // 0.7; during a touch `dir.z` is not refreshed, so the reading from before the
                // touch is used.
                if (((touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x < Screen.width / 2 && canTap == true) || (dir.z >= 0.7 && canTap == true)))
                    correct = true;
                else
                    correct = false;

                // Pass is the mirror case: a single tap ending on the right half, or a stored z of
                // -0.7 or less.
                if (((touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x > Screen.width / 2 && canTap == true)) || (dir.z <= -0.7 && canTap == true))
                    pass = true;
                else
                    pass = false;
            }
            else
            {
                // With no touch the thresholds differ: pass at z -0.9 or below, correct at 0.6 or
                // above.
                dir.z = Input.acceleration.z;
                if (dir.z <= -0.9 && canTap == true) // tilt kat depan flat
                    pass = true;
                else
                    pass = false;

                if (dir.z >= 0.6 && canTap == true)
                    correct = true;
                else
                    correct = false;
            }
        }

        if (timeU == false)
        {
            // Fires when the whole seconds shown reach 10.
            if (TimeManager.getTime() == 10 && countMuzik == 0)
            {
                AudioSource.PlayClipAtPoint(countingE, transform.position);
                countMuzik++;
            }
            // Records the word on screen; the coroutine clears `canTap` before its first wait, in
            // this same frame, so the next frame reads neither correct nor pass and the word is
            // not recorded twice.
            if (correct == true)
            {
                betul.Add(mly[simpan]);
                if (temp != -1)
                    StartCoroutine(Correct());

                if (temp == -1)
                {
                    GetComponent<Text>().text = "Selesai semua!";
                    StartCoroutine(CompleteAll());
                    timeM.enabled = false;
                }
            }
            else if (pass == true)
            {
                salah.Add(mly[simpan]);
                if (temp != -1)
                    StartCoroutine(Pass());

                if (temp == -1)
                {
                    GetComponent<Text>().text = "Selesai semua!";
                    StartCoroutine(CompleteAll());
                    timeM.enabled = false;
                }
            }
        }

        else if (timeM.enabled)
        {
            // Runs once, on the frame that time is up; the feedback coroutine is stopped so it draws
            // no word after the time-out.
            Handheld.Vibrate();
            timeM.enabled = false;
            StopAllCoroutines();
            // Disabling the timer stops this branch from running again.
            StartCoroutine(GoingToScore());
        }
	}

    IEnumerator GoingToScore()
    {
        GetComponent<Text>().text = "Masa Tamat!";
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        renderer.enabled = false;

        yield return new WaitForSeconds(2f);
        // If input was open when time ran out, the word still on screen counts as passed, unless
        // it is already the last entry of `salah`; the objects are compared by reference, which
        // matches because both come from `mly`.
        if (canTap && (salah.Count == 0 || (salah.Count > 0 && salah[salah.Count - 1] != mly[simpan])))
            salah.Add(mly[simpan]);
        // Loads the scene at build index 13.
        Application.LoadLevel(13);
    }

    IEnumerator CompleteAll()
    {
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();

        renderer.enabled = false;

        yield return new WaitForSeconds(2f);
        Application.LoadLevel(13);
    }

    /// <summary>
    /// Shows "Betul" on a coloured background for one second with input locked, plays the click and
    /// counts the answer, then restores the cyan background and draws the next word, or ends the
    /// round if none are left.
    /// </summary>
    IEnumerator Correct()
    {
        countCorr++;
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();

        Sprite sprite = new Sprite();
        renderer.enabled = false;

        Camera.main.backgroundColor = new Color(0, 163f/255f, 136f/255f);
        page.SetActive(false);
        canTap = false;

        AudioSource.PlayClipAtPoint(clickBetol, transform.position);

        GetComponent<Text>().color = Color.white;
        GetComponent<Text>().text = "Betul";
        yield return new WaitForSeconds(1f);

        GetComponent<Text>().color = new Color(90f/255f, 90f/255f, 90f/255f);
        canTap = true;
        page.SetActive(true);
        Camera.main.backgroundColor = Color.cyan;

        //insert new word. random
        temp = NewNumber(mly.Count - 1); 
        simpan = temp;

        renderer.enabled = true;
        renderer.sprite = sprite;

        if (temp != -1)
            GetComponent<Text>().text = "" + mly[temp];

        if (temp == -1)
        {
            GetComponent<Text>().text = "Selesai semua!";
            StartCoroutine(CompleteAll());
            timeM.enabled = false;
        }
    }

    /// <summary>
    /// Same flow as Correct, with a different colour, the "Pas" text and its own click, and no
    /// count.
    /// </summary>
    IEnumerator Pass()
    {
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();

        Sprite sprite = new Sprite();
        renderer.enabled = false;

        Camera.main.backgroundColor = new Color(237f/255f, 110f/255f, 108f/255f);
        page.SetActive(false);
        canTap = false;

        AudioSource.PlayClipAtPoint(clickPass, transform.position);

        GetComponent<Text>().color = Color.white;
        GetComponent<Text>().text = "Pas";
        yield return new WaitForSeconds(1f);

        GetComponent<Text>().color = new Color(90f/255f, 90f/255f, 90f/255f);
        canTap = true;
        page.SetActive(true);
        Camera.main.backgroundColor = Color.cyan;

        //insert new word. random
        temp = NewNumber(mly.Count - 1);
        simpan = temp;

        renderer.enabled = true;
        renderer.sprite = sprite;

        if (temp != -1)
            GetComponent<Text>().text = "" + mly[temp];

        if (temp == -1)
        {
            GetComponent<Text>().text = "Selesai semua!";
            StartCoroutine(CompleteAll());
            timeM.enabled = false;
        }
    }

    /// <summary>
    /// Shows the title, waits `second` seconds, counts down from 5 to 1 one second at a time, then
    /// enables the timer and input and shows the first word; called with 1.5 from Start, the first
    /// word appears after 6.5 s.
    /// </summary>
    IEnumerator StartUp(float second)
    {
        GetComponent<Text>().text = "Sukan";
        yield return new WaitForSeconds(second);
        AudioSource.PlayClipAtPoint(counting, transform.position);
        for(int i = 5; i > 0; i--)
        { 
            GetComponent<Text>().text = "Bersedia\n" + i;
            yield return new WaitForSeconds(1f);
        }
        Camera.main.backgroundColor = Color.cyan;
        timeM.enabled = true;
        canTap = true;
        
        GameObject.Find("Time").GetComponent<Image>().enabled = true;

        //new word
        firstInd = NewNumber(mly.Count - 1);
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        Sprite sprite = new Sprite();
        renderer.sprite = sprite;
        GetComponent<Text>().text = "" + mly[firstInd]; //apply the word to the text
        simpan = firstInd;
    }

    /// <summary>
    /// Draws indices in 0..r at random and retries any already in `randList`, so each index comes
    /// back once per round; once all r + 1 have been used it returns -1. Late draws need more
    /// tries: with one index left of 50, each try hits it with chance 1 in 50.
    /// </summary>
    private int NewNumber(int r)
    {
        int number = -1;

        while (number == -1 && countAll != r + 1)
        {
            // The integer overload of Random.Range excludes its upper bound, hence r + 1.
            number = Random.Range(0, r + 1); //generate random number
            //check jika dlm random list
            if (!randList.Contains(number))
            {
                randList.Add(number);
                countAll++;
            }
            else
            {
                number = -1;
            }
        }

        return number;
    }
}
