/*
 * Runs a timed round that shows film titles one at a time in random order without repeats. The
 * player marks each title correct by tapping the left half of the screen or tilting the device up,
 * or passes by tapping the right half or tilting it down. Correct titles are added to betul and
 * passed ones to salah. Each answer runs a one-second feedback coroutine that blocks input through
 * canTap, then draws the next index with NewNumber. The round ends when the titles run out or the
 * timer reaches zero, and either way scene 13 loads after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Movies : MonoBehaviour {
    /// <summary>
    /// Title pool indexed by NewNumber; the embedded newlines wrap long titles on the label.
    /// </summary>
    public static ArrayList mly = new ArrayList(){"Maria Mariana", "KL Gangster", "Cicakman", "Superman Returns",
        "The Avenger", "The Amazing\nSpiderman", "Cinderella", "Mama", "Home Alone",
        "Fast and\nFurious", "Red Line", "Escape Plan", "Captain America", "Chappie",
        "Man In Black", "Big Hero 6", "Arrow", "Women In Gold", "Pilot Cafe",
        "Iron Man", "I’m Not Single", "Syurga Cinta", "Los and Faun", "Evolusi\nKL Drift",
        "Apa Kata Hati?", "Selamat Pagi\nCinta", "Senario\nThe Movie", "Susuk",
        "Antoofighter", "Congkak", "Jangan Pandang\nBelakang", "Cuci", "Histeria",
        "Kami Histeria", "KAMI\nThe Movie", "Orang Minyak", "9 September", "Nana Tanjung",
        "The Bird House", "Note Of Love", "Chermin", "Mukhsin", "Zombi\nKampung Pisang",
        "Hantu\nKak Limah", "Budak Lapok", "Bujang Senang", "Castellor", "Suamiku Encik\nPerfect 10!",
        "Manisnya Cinta\ndi Cappadocia", "Penanggal", "Karak", "Thor", "Kingsman",
        "Hunger Games", "The Dark Knight", "The Lord of\nthe Rings", "Inception", "The Matrix",
        "Seven Samurai", "Interstellar", "Whiplash", "Terminator", "Alien",
        "The Lion King", "Wall-E", "Taxi Driver", "Toy Story", "Downfall",
        "Finding Nemo", "Sepet", "Tak Ori\nTapi Ok", "Gol dan Gincu", "Baik Punya Cilok",
        "Buli Balik", "Man Laksa", "Diva Popular", "Duyung", "Night At\nThe Museum",
        "Seventh Son", "Divergent", "Into The Woods", "Paddington", "Gone Girl",
        "Unbroken", "American Sniper", "Fury", "John Wick", "The Cobbler", "Maleficent",
        "Spring", "The Maze Runner", "Edge of Tomorrow", "X-Men", "Dumb and Dumber",
        "Step-Up", "Real Steel", "How to Train\nYour Dragon", "Unfriended", "Clown",
        "The Equalizer", "Neighbors", "Wild Tales", "Dracula Untold", "Lucy", "The Loft",
        "Penguins of\nMadagascar", "Mommy", "22 Jump Street", "Taken", "Transformers", "Man of Steel",
        "Adnan Sempit", "Wawa Semput", "Annabelle", "Robocop", "Need for Speed", "Godzilla",
        "Rio", "The Lego Movie", "Into the Storm", "3 A.M.", "Rumah Sewa RM50", "Balistik",
        "Muka Surat Cinta", "Sejoli", "Cuak", "Zombi Kilang Biskut", "Lu Gua Bro",
        "Abang Long Fadil", "CEO", "Pengantin Malam", "Mat Tudung", "Tembus", "Jin", "Mamak Cupcake",
        "Anak Jantan", "Ombak Rindu", "Lagenda\nBudak Setan", "Hoore! Hoore!", "Romeo Kota"};
    /// <summary>
    /// Indices already drawn this round; it is static, so Start must clear it or indices from an
    /// earlier round would stay blocked.
    /// </summary>
    private static ArrayList randList = new ArrayList();
    /// <summary>
    /// Static, so betul and salah stay readable after Application.LoadLevel replaces this scene.
    /// </summary>
    public static ArrayList betul = new ArrayList();
    public static ArrayList salah = new ArrayList();
    /// <summary>
    /// True once TimeManager.getTime() is zero or below; recomputed every frame.
    /// </summary>
    private bool timeU = true;
    private static Vector3 dir = new Vector3(0, 0, 0);
    private TimeManager timeM;
    private GameObject page;
    /// <summary>
    /// canTap is false during the startup countdown and during each feedback second, which keeps
    /// correct and pass false even while the device stays tilted.
    /// </summary>
    private bool correct, pass, canTap;
    /// <summary>
    /// temp holds the last result of NewNumber; it is 0 until the first draw and -1 once every
    /// index has been used.
    /// </summary>
    private int firstInd, temp;
    private int countCorr, countAll;
    /// <summary>
    /// Index into mly of the title currently on screen; this is what gets recorded in betul or
    /// salah.
    /// </summary>
    private int simpan;
    /// <summary>
    /// Guards the ten-second warning sound so it plays once even though the time reads 10 over many
    /// frames.
    /// </summary>
    private int countMuzik;
    public AudioClip clickBetol, counting, countingE, clickPass;
    
    private void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        timeM = GameObject.Find("TimeText").GetComponent<TimeManager>();
        page = GameObject.Find("page");
        StartCoroutine(StartUp(1.5f));
        TimeManager.timeLeft = SetTetapan.masa;
        
        // Start clears the result lists of this class and of every other category class named
        // below, so results from an earlier round do not carry into this one.
        betul.Clear();
        salah.Clear();
        randList.Clear();
        
        Animal.betul.Clear();
        Anime.betul.Clear();
        Cultural.betul.Clear();
        Sport.betul.Clear();
        Food.betul.Clear();
        Traditional.betul.Clear();
        Campur.betul.Clear();
        Barang.betul.Clear();
        RandomCategory.betul.Clear();
        
        Animal.salah.Clear();
        Anime.salah.Clear();
        Cultural.salah.Clear();
        Sport.salah.Clear();
        Food.salah.Clear();
        Traditional.salah.Clear();
        Campur.salah.Clear();
        Barang.salah.Clear();
        RandomCategory.salah.Clear();
    }

    private void Update () {
        if (TimeManager.getTime() > 0) {
            timeU = false;
        } else {
            timeU = true;
        }
        // Input is read only while the timer component is enabled and time remains. StartUp
        // enables the timer after its countdown, and every ending path disables it.
        if (timeM.enabled && !timeU) {
            if (Input.touchCount > 0) {
                Touch touch = Input.GetTouch(0);
                // Screen.width / 2 is integer division: on a 1080-pixel screen the split is at
                // 540, and a touch exactly at x = 540 sets neither flag.
                correct = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 
                    && touch.position.x < Screen.width / 2 && canTap == true);
                pass = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 
                    && touch.position.x > Screen.width / 2 && canTap == true);
            } else {
                // With no touch, tilt decides: z = 0.7 counts as correct, z = -0.95 counts as a
                // pass, and anything between -0.9 and 0.6 sets neither.
                dir.z = Input.acceleration.z;
                pass = dir.z <= -0.9 && canTap == true;
                correct = dir.z >= 0.6 && canTap == true;
            }
        }

        if (!timeU) {
            if (TimeManager.getTime() == 10 && countMuzik == 0) {
                AudioSource.PlayClipAtPoint(countingE, this.transform.position);
                countMuzik++;
            }

            if (correct) {
                betul.Add(mly[simpan]);
                // Because temp starts at 0, the first answer always goes to Correct or Pass; the
                // -1 branch is reached only after NewNumber has used up the pool.
                if (temp != -1) {
                    StartCoroutine(Correct());
                }
                if (temp == -1) {
                    this.gameObject.GetComponent<Text>().text = "Selesai semua!";
                    StartCoroutine(CompleteAll());
                    timeM.enabled = false;
                }
            }
            else if (pass) {
                salah.Add(mly[simpan]);
                if (temp != -1) {
                    StartCoroutine(Pass());
                }
                if (temp == -1) {
                    this.gameObject.GetComponent<Text>().text = "Selesai semua!";
                    StartCoroutine(CompleteAll());
                    timeM.enabled = false;
                }
            }
        }
        else if (timeM.enabled) {
            Handheld.Vibrate();
            timeM.enabled = false;
            StopAllCoroutines();
            StartCoroutine(GoingToScore());
        }
    }
    IEnumerator GoingToScore() {
        this.gameObject.GetComponent<Text>().text = "Masa Tamat!";
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        renderer.enabled = false;
        yield return new WaitForSeconds(2.0f);
        // canTap is false only if Correct or Pass was cancelled mid-wait, and in that case the
        // title was already recorded. Otherwise the unanswered title is added to salah unless it
        // is already the last entry, which is a reference comparison on the same string object
        // from mly.
        if (canTap && (salah.Count == 0 || (salah.Count > 0 && salah[salah.Count-1] != mly[simpan]))) {
            salah.Add(mly[simpan]);
        }
        Application.LoadLevel(13);
    }

    IEnumerator CompleteAll() {
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        renderer.enabled = false;
        yield return new WaitForSeconds(2.0f);
        Application.LoadLevel(13);
    }

    /// <summary>
    /// Feedback for a correct answer: it hides the sprite and page, sets a fixed background color,
    /// blocks input for one second, then shows the next title or finishes the round.
    /// </summary>
    IEnumerator Correct() {
        countCorr++;
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        Sprite sprite = new Sprite();
        renderer.enabled = false;
        Camera.main.backgroundColor = new Color(0.0f, 0.63921569f, 0.53333336f);
        page.SetActive(false);
        canTap = false;
        AudioSource.PlayClipAtPoint(clickBetol, this.transform.position);
        this.gameObject.GetComponent<Text>().text = "Betul";
        yield return new WaitForSeconds(1.0f);
        canTap = true;
        page.SetActive(true);
        Camera.main.backgroundColor = Color.cyan;
        // mly.Count - 1 is the highest valid index, so NewNumber draws from the whole list.
        temp = NewNumber(mly.Count - 1);
        simpan = temp;
        renderer.enabled = true;
        renderer.sprite = sprite;
        if (temp != -1) {
            this.gameObject.GetComponent<Text>().text = "" + mly[temp];
        }
        if (temp == -1) {
            this.gameObject.GetComponent<Text>().text = "Selesai semua!";
            StartCoroutine(CompleteAll());
            timeM.enabled = false;
        }
    }
    
    /// <summary>
    /// Same sequence as Correct but with its own color, sound and label, and no counter.
    /// </summary>
    IEnumerator Pass() {
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        Sprite sprite = new Sprite();
        renderer.enabled = false;
        Camera.main.backgroundColor = new Color(0.92941177f, 0.43137255f, 0.42352942f);
        page.SetActive(false);
        canTap = false;
        AudioSource.PlayClipAtPoint(clickPass, this.transform.position);
        this.gameObject.GetComponent<Text>().text = "Pas";
        yield return new WaitForSeconds(1.0f);
        canTap = true;
        page.SetActive(true);
        Camera.main.backgroundColor = Color.cyan;
        temp = NewNumber(mly.Count - 1);
        simpan = temp;
        renderer.enabled = true;
        renderer.sprite = sprite;
        if (temp != -1) {
            this.gameObject.GetComponent<Text>().text = "" + mly[temp];
        }
        if (temp == -1) {
            this.gameObject.GetComponent<Text>().text = "Selesai semua!";
            StartCoroutine(CompleteAll());
            timeM.enabled = false;
        }
    }
    /// <summary>
    /// Shows the label for the given seconds, then counts down 5 to 1 at one second each. With 1.5 the
    /// first title appears after 6.5 seconds, and only then are the timer and input enabled.
    /// </summary>
    IEnumerator StartUp(float second) {
        this.gameObject.GetComponent<Text>().text = "Filem";
        yield return new WaitForSeconds(second);
        AudioSource.PlayClipAtPoint(counting, this.transform.position);
        for (int i = 5; i > 0; i--) {
            this.gameObject.GetComponent<Text>().text = "Bersedia\n" + i;
            yield return new WaitForSeconds(1.0f);
        }
        Camera.main.backgroundColor = Color.cyan;
        timeM.enabled = true;
        canTap = true;
        GameObject.Find("Time").GetComponent<Image>().enabled = true;

        // The first title is drawn here, so randList and countAll already count it when Correct or
        // Pass draws the next one.
        firstInd = NewNumber(mly.Count - 1);
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        Sprite sprite = new Sprite();
        renderer.sprite = sprite;
        this.gameObject.GetComponent<Text>().text = "" + mly[firstInd];
        simpan = firstInd;
    }

    /// <summary>
    /// Draws random indices from 0 to r until one is not yet in randList, records it and returns
    /// it. Random.Range with int arguments excludes the upper bound, so r + 1 is passed. Returns -1
    /// once countAll reaches r + 1: with three titles (r = 2), after indices 0, 2 and 1 have been
    /// drawn, countAll is 3 and the loop never runs.
    /// </summary>
    private int NewNumber(int r) {
        int tempt = -1;
        // As the pool fills, most draws hit used indices and are retried; the last free index
        // takes r + 1 draws on average.
        while (tempt == -1 && countAll != r + 1) {
            tempt = Random.Range(0, r + 1);
            if (!randList.Contains(tempt)) {
                randList.Add(tempt);
                countAll++;
            } else {
                tempt = -1;
            }
        }
        return tempt;
    }
}
