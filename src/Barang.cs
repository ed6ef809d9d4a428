/*
 * Runs one timed round of a word-guessing game over the words in mly, showing each word in the
 * Text component on this object. Start clears the shared result lists and starts StartUp, which
 * counts down and then shows the first randomly drawn word. Each frame, Update turns a tap or a
 * phone tilt into a correct or pass flag, records the shown word in betul or salah, and starts
 * Correct or Pass. Those coroutines show feedback for one second and then draw the next unused
 * index through NewNumber. The round ends by loading scene 13, either when the timer reaches zero
 * or when NewNumber returns -1 because every word has been drawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class Barang : MonoBehaviour {

    /// <summary>
    /// The pool of prompts, drawn by random index, so their order here does not matter; an entry
    /// containing \n shows on two lines in the Text.
    /// </summary>
    public static ArrayList mly = new ArrayList() {
        "Mangkuk",
        "Garfu",
        "Sudu",
        "Penyukat",
        "Penghiris Sayur",
        "Papan Pemotong",
        "Senduk",
        "Bekas Ais",
        "Tong",
        "Pinggan",
        "Chopstik",
        "Pisau",
        "Spatula",
        "Mesin Penimbang",
        "Oven",
        "Botol Garam",
        "Pemasa Dapur",
        "Pemukul",
        "Penapis Minyak",
        "Pembuka Botol",
        "Buku Resepi",
        "Pan",
        "Pemarut",
        "Pengupas",
        "Lesung Batu",
        "Teko",
        "Mangkuk Besar",
        "Sudu Teh",
        "Jag",
        "Tisu Gulung",
        "Tuala Mandian",
        "Mangkuk Tandas",
        "Pemanas Air",
        "Berus Jamban",
        "Berus Gigi",
        "Kolam Mandi",
        "Ubat Gigi",
        "Pembersih",
        "Cermin",
        "Kepala Paip",
        "Syampu",
        "Penukul",
        "Pemutar Skru",
        "Spanar",
        "Pemotong Wayar",
        "Playar",
        "Soket",
        "Penggerudi",
        "Paku",
        "Skru",
        "Fail",
        "Pita Eletrik",
        "Gergaji",
        "Mesin Gergaji",
        "Pemetik Api",
        "Pita Pengukur",
        "Cangkul",
        "Mesin Rumput",
        "Pencakar",
        "Bekas Penyiram",
        "Penyembur Air",
        "Getah Paip",
        "Sarung Tangan",
        "Pasu Bunga",
        "Pemotong Ranting",
        "Gunting Pokok",
        "Katil",
        "Selimut",
        "Bantal",
        "Tilam",
        "Televisyen",
        "Kerusi",
        "Meja",
        "Diari Digital",
        "Pensil",
        "Pemadam",
        "Gam",
        "Stapler",
        "Mesin\nPenebuk Lubang",
        "Penimbang Kertas",
        "Kertas Faks",
        "Kapur",
        "Fail Baucar",
        "Fail Spring",
        "Pengasah Pensil",
        "Gunting",
        "Buku Telefon",
        "Sampul Surat",
        "Kalkulator",
        "Kertas Lukisan",
        "Kertas Warna",
        "Pemotong",
        "Pembaris",
        "Kad Nama",
        "Klip Magnet",
        "Penapis",
        "Pin",
        "Pemisah Fail",
        "Bekas Dokumen",
        "Dakwat Pen",
        "Set Pen",
        "Ubat Pensil",
        "Pemegang Kad",
        "Kalendar Meja",
        "Pembuka Surat",
        "Bekas Kertas",
        "Pemegang Pen",
        "Almari Buku",
        "Dakwat Cop",
        "Peti Duit",
        "Klip Kertas",
        "Berus",
        "Pelekat",
        "Warna Air",
        "Pensil Warna",
        "Krayon",
        "Kompas",
        "Alat Melukis",
        "Papan Memo",
        "Papan Putih",
        "Papan Kenyataan",
        "Panel Paparan",
        "Pemadam\nPapan Putih",
        "Pen",
        "Buku Resit Tunai",
        "Buku Lejar",
        "Laci",
        "Paku Tekan",
        "Tali",
        "Pita Lutsinar",
        "Kertas Kajang",
        "Kertas Karbon",
        "Kertas Minyak",
        "Kad Rekod",
        "Kertas Tekapan",
        "Peti Simpanan"
    };

    /// <summary>
    /// Every index already drawn this round; it is static, so it outlives a scene reload and must
    /// be cleared in Start.
    /// </summary>
    private static ArrayList randList = new ArrayList();
    /// <summary>
    /// betul and salah are public static so they survive the level load at the end of the round and
    /// can be read from other classes.
    /// </summary>
    public static ArrayList betul = new ArrayList();
    public static ArrayList salah = new ArrayList();
    /// <summary>
    /// Starts true so no input is handled until Update sees the timer above zero.
    /// </summary>
    private bool timeU = true;

    /// <summary>
    /// Only z is used; it keeps the last tilt read on a frame without touch, so the touch branch
    /// can still act on it.
    /// </summary>
    private static Vector3 dir = new Vector3(0.0f, 0.0f, 0.0f);

    private TimeManager timeM;
    private GameObject page;
    /// <summary>
    /// canTap is false during the countdown and the one-second feedback, which blocks both flags.
    /// simpan is the index on screen, temp is the latest NewNumber result (-1 once the pool is
    /// exhausted), countAll counts drawn indices, and countMuzik makes the ten-second clip play
    /// once.
    /// </summary>
    private bool correct;
    private bool pass;
    private bool canTap;
    private int firstInd;
    private int temp;
    private int countCorr;
    private int countAll;
    private int simpan;
    private int countMuzik;

    public AudioClip clickBetol;
    public AudioClip counting;
    public AudioClip countingE;
    public AudioClip clickPass;

    // Use this for initialization
    void Start () {
        // Play can be driven by tilt alone with no touches, so the screen is kept from sleeping.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        timeM = GameObject.Find("TimeText").GetComponent<TimeManager>();
        page = GameObject.Find("page");
        // StartUp pauses at its first yield, so the clears below still run before any word is
        // shown.
        StartCoroutine(StartUp(1.5f));

        TimeManager.timeLeft = SetTetapan.masa;


        // Clearing randList matters because it is static; otherwise indices drawn in an earlier
        // round would be skipped. countAll needs no reset because it is an instance field.
        betul.Clear();
        salah.Clear();
        randList.Clear();

        // The other category classes keep their own static results, which are cleared here so that
        // a previous round of theirs does not carry over.
        Animal.betul.Clear();
        Anime.betul.Clear();
        Cultural.betul.Clear();
        Sport.betul.Clear();
        Food.betul.Clear();
        Traditional.betul.Clear();
        Campur.betul.Clear();
        Movies.betul.Clear();
        RandomCategory.betul.Clear();

        Animal.salah.Clear();
        Anime.salah.Clear();
        Cultural.salah.Clear();
        Sport.salah.Clear();
        Food.salah.Clear();
        Traditional.salah.Clear();
        Campur.salah.Clear();
        Movies.salah.Clear();
        RandomCategory.salah.Clear();
        
    }

    void Update()
    {
        // With time at zero or less, the else branch below starts GoingToScore once.
        if (TimeManager.getTime() > 0) {
            timeU = false;
        }
        else {
            timeU = true;
        }

        // HARDWARE TILT CONTROL
        if (timeM.enabled && timeU == false) {
            if (Input.touchCount > 0) {
                Touch touch = Input.GetTouch(0);
                // While touching, a single tap on the left half marks correct and on the right
                // half passes. dir.z keeps the last tilt read without touch, so a held tilt still
                // counts. The tilt thresholds here differ from the no-touch branch below.
                correct = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x < Screen.width / 2 && canTap == true) || (dir.z >= 0.7 && canTap == true);
                pass = (touch.phase == TouchPhase.Ended && touch.tapCount == 1 && touch.position.x > Screen.width / 2 && canTap == true) || (dir.z <= -0.7 && canTap == true);
            }
            else {
                // Example without touch: z = 0.65 sets correct, while z = -0.8 sets nothing
                // because pass needs -0.9 here. With a finger down, the same stored -0.8 would
                // pass under the -0.7 threshold.
                dir.z = Input.acceleration.z;
                pass = dir.z <= -0.9 && canTap == true;
                correct = dir.z >= 0.6 && canTap == true;
            }
        }

        if (timeU == false) {

            // This is an exact match on 10, and countMuzik stops the clip from replaying on later
            // frames that still read 10.
            if (TimeManager.getTime() == 10 && countMuzik == 0) {
                AudioSource.PlayClipAtPoint(countingE, transform.position);
                countMuzik = countMuzik + 1;
            }

            // Correct sets canTap to false before its first yield, so on the next frame the input
            // read clears the flag and the same word is not added again.
            if (correct) {
                betul.Add(mly[simpan]);
                // temp stays 0 until the first Correct or Pass runs, so the first answer takes
                // this path; -1 means the last draw found no unused word.
                if (temp != -1) {
                    StartCoroutine(Correct());
                }
                if (temp == -1) {
                    gameObject.GetComponent<Text>().text = "Selesai semua!";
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
                    gameObject.GetComponent<Text>().text = "Selesai semua!";
                    StartCoroutine(CompleteAll());
                    timeM.enabled = false;
                }
            }
        }

        else if (timeM.enabled) {
            Handheld.Vibrate();
            timeM.enabled = false;
            // Stops any pending Correct, Pass or StartUp, so none of them can draw a new word or
            // re-enable the timer after time is up.
            StopAllCoroutines();
            StartCoroutine(GoingToScore());
        }
    }

    IEnumerator GoingToScore()
    {
        gameObject.GetComponent<Text>().text = "Masa Tamat!";
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        renderer.enabled = false;
        yield return new WaitForSeconds(2);
        // The unanswered word on screen is counted as passed. If time ran out during a feedback
        // pause, canTap is false and that word is already recorded, and the last-entry check also
        // avoids adding it twice.
        if (canTap && (salah.Count == 0 || (salah.Count > 0 && salah[salah.Count - 1] != mly[simpan])))
            salah.Add(mly[simpan]);

        // Loads the scene by build index 13.
        Application.LoadLevel(13);
    }
    /// <summary>
    /// Runs when every word has been used; it hides the sprite and moves on to the same scene as a
    /// timeout, but without the timeout's extra salah entry.
    /// </summary>
    IEnumerator CompleteAll()
    {
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        renderer.enabled = false;

        yield return new WaitForSeconds(2);
        Application.LoadLevel(13);
    }
    /// <summary>
    /// countCorr tracks correct answers. After the one-second feedback, canTap and the page come
    /// back and the next word is drawn; on -1 the round ends instead of indexing mly.
    /// </summary>
    IEnumerator Correct()
    {
        countCorr++;
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        // This empty sprite replaces the renderer's current sprite once the feedback ends.
        Sprite sprite = new Sprite();

        renderer.enabled = false;
        Camera.main.backgroundColor = new Color(0, 0.6392157f, 0.53333336f, 1);
        page.SetActive(false);
        canTap = false;
        AudioSource.PlayClipAtPoint(clickBetol, transform.position);
        gameObject.GetComponent<Text>().color = Color.white;
        gameObject.GetComponent<Text>().text = "Betul";

        yield return new WaitForSeconds(1);
        gameObject.GetComponent<Text>().color = new Color(0.32941177f, 0.3254902f, 0.2f, 1);
        canTap = true;
        page.SetActive(true);
        Camera.main.backgroundColor = Color.cyan;
        // Passing Count - 1 makes NewNumber draw from 0 to Count - 1, which covers every entry.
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
    /// Mirrors Correct, with a different colour, clip and text and without a counter.
    /// </summary>
    IEnumerator Pass()
    {
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        Sprite sprite = new Sprite();
        

        renderer.enabled = false;
        Camera.main.backgroundColor = new Color(0.92941177f, 0.43137255f, 0.42352942f, 1);
        page.SetActive(false);
        canTap = false;
        AudioSource.PlayClipAtPoint(clickPass, transform.position);
        gameObject.GetComponent<Text>().color = Color.white;
        gameObject.GetComponent<Text>().text = "Pas";

        yield return new WaitForSeconds(1);
        gameObject.GetComponent<Text>().color = new Color(0.32941177f, 0.3254902f, 0.2f, 1);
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
    /// Shows the title for the given number of seconds, then counts from 5 down to 1 at one second
    /// per step. With 1.5 seconds, play starts about 6.5 seconds after Start.
    /// </summary>
    IEnumerator StartUp(float second)
    {
        gameObject.GetComponent<Text>().text = "Barangan";
        yield return new WaitForSeconds(second);
        AudioSource.PlayClipAtPoint(counting, transform.position);
        for (int i = 5; i > 0; i--)
        {
            gameObject.GetComponent<Text>().text = "Bersedia\n" + i;
            yield return new WaitForSeconds(1);
        }
        Camera.main.backgroundColor = Color.cyan;
        // Update reads input only while timeM is enabled, so this is also what makes taps and tilt
        // take effect.
        timeM.enabled = true;
        canTap = true;
        GameObject.Find("Time").GetComponent<Image>().enabled = true;
        // The pool is full at this point, so this draw always returns a real index.
        firstInd = NewNumber(mly.Count - 1);
        GameObject go = GameObject.Find("GameObject");
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        Sprite sprite = new Sprite();
        renderer.sprite = sprite;
        gameObject.GetComponent<Text>().text = "" + mly[firstInd];
        simpan = firstInd;
       
    }

    /// <summary>
    /// Rejection sampling: the int Random.Range excludes its maximum, so r + 1 yields 0 to r, and
    /// repeats are discarded. Example with r = 2, randList {0, 2} and countAll 2: draws repeat
    /// until 1 comes up, which is added, and countAll becomes 3. The next call skips the loop and
    /// returns -1.
    /// </summary>
    private int NewNumber(int r)
    {
        int a = -1;
        while (a == -1 && countAll != r + 1) {
            a = Random.Range(0, r + 1);
            if (!randList.Contains(a)) {
                randList.Add(a);
                countAll = countAll + 1;
            }
            else {
                a = -1;
            }
        }
        return a;
    }
}
