// The build's scenes, built in code in place of Unity's scene files: the objects that the scripts
// look up or have set in the inspector, each button wired to the method that it calls in the game.
// Sprites, textures and clips are blank placeholders with names.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Order matters: index 0 is what Host.Start loads first, Host.Request(int) maps indices to
    /// these names, and Load tests fixed indices for analytics, so reordering or inserting names
    /// changes what those reach.
    /// </summary>
    public static readonly string[] Build =
    {
        "Bahasa", "Mainmenu", "Category", "Animal", "Anime", "Cultural", "Sport", "Food", "Traditional",
        "Campur", "Movies", "Barang", "TestRandom", "Score", "Player", "Option", "Help", "Gameplay",
        "SaveWord", "TestAcc", "TestDP",
    };

    public static void Load(string scene)
    {
        // Every scene gets a camera with the aspect script, created ahead of the scene's own
        // objects.
        GameObject cam = new GameObject("Main Camera", typeof(Camera));
        cam.AddComponent<ControllingCameraAspectScript>();
        int index = Array.IndexOf(Build, scene);
        // The test scenes (12, 19, 20) have no analytics.
        if (index != 12 && index < 19)
        {
            GameObject analytics = new GameObject("GoogleAnalytics", typeof(GoogleAnalyticsV3));
            // The tracker is given the GoogleAnalyticsV3 on its own object directly, because the
            // builder fills inspector fields itself.
            analytics.AddComponent<GoogleAnalyticsTracker>().ga = analytics.GetComponent<GoogleAnalyticsV3>();
        }
        // An unknown name matches no case and leaves only the camera and analytics.
        switch (scene)
        {
            case "Bahasa": Bahasa(); break;
            case "Mainmenu": Mainmenu(); break;
            case "Category": CategoryScreen(); break;
            case "Animal": Round<Animal>(); break;
            case "Anime": Round<Anime>(); break;
            case "Cultural": Round<Cultural>(); break;
            case "Sport": Round<Sport>(); break;
            case "Food": Round<Food>(); break;
            case "Traditional": Round<Traditional>(); break;
            // Campur alone also gets textures, one per entry of Campur.mly.
            case "Campur": Round<Campur>().images = Textures(); break;
            case "Movies": Round<Movies>(); break;
            case "Barang": Round<Barang>(); break;
            case "TestRandom": Timer(); Obj("TestRandom", typeof(TextMesh), typeof(TestRandom)); break;
            case "Score": Score(); break;
            case "Player": Player(); break;
            case "Option": Option(); break;
            case "Help": Help(); break;
            case "Gameplay": Gameplay(); break;
            case "SaveWord": SaveWordScreen(); break;
            case "TestAcc": Obj("TestAcc", typeof(TextMesh), typeof(TestAcc)); break;
            case "TestDP": Obj("TestDP", typeof(TestDP)); break;
        }
    }

    static void Bahasa()
    {
        GameObject go = Obj("Bahasa", typeof(AudioSource));
        Bahasa bahasa = go.AddComponent<Bahasa>();
        bahasa.click = Clip("Click");
        // The handlers are method groups of the added Bahasa script, so it must be added before
        // the buttons are wired.
        Btn("English", "English", bahasa.buttonE);
        Btn("Melayu", "Melayu", bahasa.buttonM);
        Obj("AdmobManager", typeof(GoogleMobileAdsManager));
        GameObject sound = Obj("SoundManager", typeof(AudioSource), typeof(AudioSource));
        SoundManager sm = sound.AddComponent<SoundManager>();
        string[] bank = { "Button", "CorrectSound", "PassSound", "GameStart", "10SecCountdown" };
        // Each bank entry uses the same string as its clip's name; "Button", for example, is what
        // Category passes to PlaySFX.
        sm.soundBank = Array.ConvertAll(bank, n => new SoundManager.SoundEffect { name = n, clip = Clip(n) });
    }

    static void Mainmenu()
    {
        Menu menu = Obj("Menu").AddComponent<Menu>();
        Btn("Play", "Main", menu.goCategory);
        Btn("Setting", "Tetapan", menu.goSetting);
        Btn("Help", "Bantuan", menu.goHelp);
        Btn("Quit", "Keluar", menu.goQuit);
    }

    static void CategoryScreen()
    {
        GameObject go = Obj("Category", typeof(backPlayer));
        Category category = go.AddComponent<Category>();
        // One sprite per Campur.mly entry, named by the entry's ToString; chooseCategory(1) passes
        // this array on as categoryImageList.
        category.images = Array.ConvertAll(Campur.mly.ToArray(), n => new Sprite { name = n.ToString() });
        string[] names = { "Picture", "Custom", "Animal", "Anime", "Cultural", "Sport", "Food", "Traditional", "Movies", "Barang" };
        for (int i = 0; i < names.Length; i++)
        {
            // Each pass copies the index so every lambda keeps its own value: Picture maps to 1,
            // Custom to 2, Animal to 3, and so on to Barang at 10, the numbers chooseCategory
            // switches on.
            int index = i + 1;
            Btn(names[i], names[i], () => category.chooseCategory(index));
        }
    }

    /// <summary>
    /// Builds a word round: the T script on an object named after T with a Text, its four clips,
    /// the hidden timer, the page art, a sprite holder and a Back collider. GetField finds only
    /// public instance fields, so T must declare all four names publicly; otherwise SetValue is
    /// called on null and throws.
    /// </summary>
    static T Round<T>() where T : MonoBehaviour
    {
        T script = Obj(typeof(T).Name, typeof(Text)).AddComponent<T>();
        foreach (var (field, clip) in new[] { ("clickBetol", "CorrectSound"), ("counting", "GameStart"), ("countingE", "10SecCountdown"), ("clickPass", "PassSound") })
            typeof(T).GetField(field).SetValue(script, Clip(clip));
        Timer();
        Obj("page", typeof(Image)).GetComponent<Image>().sprite = Art("page");
        Obj("GameObject", typeof(SpriteRenderer));
        // Back has no Button, so Program.Click reaches it through the collider: a release at (60,
        // 660), which lies inside the 100 by 100 box around that point.
        GameObject back = Obj("Back", typeof(BoxCollider), typeof(Balik));
        back.transform.position = new Vector3(60, 660, 0);
        back.GetComponent<BoxCollider>().size = new Vector3(100, 100, 1);
        return script;
    }

    static Texture2D[] Textures()
    {
        return Array.ConvertAll(Campur.mly.ToArray(), n => new Texture2D(1000, 1000) { name = n.ToString() });
    }

    /// <summary>
    /// The TimeManager and the clock image both start disabled, so the script gets no Start or
    /// Update and the image is not printed until something enables them.
    /// </summary>
    static void Timer()
    {
        Obj("TimeText", typeof(Text), typeof(TimeManager)).GetComponent<TimeManager>().enabled = false;
        Image clock = Obj("Time", typeof(Image)).GetComponent<Image>();
        clock.sprite = Art("Clock");
        clock.enabled = false;
    }

    static void Score()
    {
        GameObject go = Obj("Score");
        score s = go.AddComponent<score>();
        s.click = Clip("Click");
        // The labels are parented to mirror the lists: MainScore under ScoreBox, TextCorrect and
        // TextWrong under ItemList, and the three team labels and TeamResult under TeamList.
        s.mainScore = Label("MainScore", "", Obj("ScoreBox").transform);
        s.itemList = Obj("ItemList");
        Label("TextCorrect", "", s.itemList.transform);
        Label("TextWrong", "", s.itemList.transform);
        s.teamScoreList = Obj("TeamList");
        s.team = new[] { Label("team1", "", s.teamScoreList.transform), Label("team2", "", s.teamScoreList.transform), Label("team3", "", s.teamScoreList.transform) };
        s.teamResultText = Label("TeamResult", "", s.teamScoreList.transform);
        Btn("Next", "Seterusnya", s.GoToCategory);
        Btn("Menu", "Menu", s.goToMenu);
    }

    static void Player()
    {
        Player player = Obj("Player").AddComponent<Player>();
        for (int i = 1; i <= 3; i++)
        {
            // The copy is needed because a for loop shares one i across passes; without it every
            // button would call playButton(4), the value i has after the loop.
            int teams = i;
            Btn("Teams" + i, i.ToString(), () => player.playButton(teams));
        }
    }

    static void Option()
    {
        SetTetapan set = Obj("SetTetapan").AddComponent<SetTetapan>();
        // Tog drops the new value, so each handler runs on any change, whether the toggle turns on
        // or off.
        Tog("ToggleOn", set.unmute);
        Tog("ToggleOff", set.mute);
        Tog("Toggle60", set.enam1);
        Tog("Toggle90", set.sembilan1);
        Tog("Toggle120", set.duabelas1);
        Btn("Back", "Kembali", set.goMenu);
    }

    static void Help()
    {
        GameObject go = Obj("Help", typeof(HowTo));
        Btn("Back", "Kembali", go.AddComponent<Menu>().goMenu);
        // Two pages, "1" and "1E", each an Image with its own SwipeDetector and its own four
        // sprites, for example Page1-1 to Page1-4.
        foreach (string page in new[] { "1", "1E" })
        {
            GameObject p = Obj(page, typeof(Image));
            SwipeDetector swipe = p.AddComponent<SwipeDetector>();
            swipe.imageM = p.GetComponent<Image>();
            swipe.minSwipeDistX = 50;
            swipe.minSwipeDistY = 50;
            swipe.m1 = Art("Page" + page + "-1");
            swipe.m2 = Art("Page" + page + "-2");
            swipe.m3 = Art("Page" + page + "-3");
            swipe.m4 = Art("Page" + page + "-4");
        }
    }

    static void Gameplay()
    {
        GameManager gm = Obj("GameManager").AddComponent<GameManager>();
        // background holds the whole Image object, while mainImage holds the Image component
        // itself.
        gm.background = Obj("Background", typeof(Image));
        gm.mainText = Label("MainText", "");
        gm.mainImage = Obj("MainImage", typeof(Image)).GetComponent<Image>();
        Timer();
        Btn("Back", "Kembali", gm.returnToCategory);
    }

    static void SaveWordScreen()
    {
        SaveWord sw = Obj("SaveWord").AddComponent<SaveWord>();
        GameObject field = Obj("InputField", typeof(InputField));
        Text input = Label("Text", "", field.transform);
        field.GetComponent<InputField>().textComponent = input;
        // inputWord is the object of the same child Text that the field uses as its textComponent.
        sw.inputWord = input.gameObject;
        // The word button is built with a 400 by 50 RectTransform and a TextWord label, and Prefab
        // then takes both out of the scene, so it serves only as the copy source for Instantiate.
        sw.buttonWord = new GameObject("ButtonWord", typeof(RectTransform), typeof(Button));
        sw.buttonWord.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 50);
        Label("TextWord", "", sw.buttonWord.transform);
        Host.Prefab(sw.buttonWord);
        sw.buttonWordParent = new GameObject("Content", typeof(RectTransform));
        sw.panelResetMalay = Obj("PanelReset");
        Label("Question", "Padam semua perkataan?", sw.panelResetMalay.transform);
        // Moving these buttons under PanelReset means that hiding the panel also drops them from
        // Host.Objects, which lists only objects active in the hierarchy.
        Btn("Reset", "Ya", sw.Reset).transform.SetParent(sw.panelResetMalay.transform);
        Btn("Cancel", "Tidak", sw.Cancel).transform.SetParent(sw.panelResetMalay.transform);
        // The panel is deactivated only after its children are attached, so none of them are
        // printed or clickable until it is set active again.
        sw.panelResetMalay.SetActive(false);
        sw.warningText = Label("Warning", "Sekurang-kurangnya 20 perkataan!").gameObject;
        sw.warningText.SetActive(false);
        sw.wordCount = Label("WordCount", "0");
        Btn("Submit", "Tambah", sw.SubmitWord);
        Btn("AskReset", "Padam", sw.AskReset);
        // Play is the only button whose object is kept in a field; the others are reached only
        // through their listeners.
        sw.buttonPlay = Btn("Play", "Main", sw.GoToGameplay);
        Btn("Back", "Kembali", sw.GoToCategory);
    }

    /// <summary>
    /// The components are passed to the constructor, so they exist before this class sets any of
    /// their fields.
    /// </summary>
    static GameObject Obj(string name, params Type[] components) { return new GameObject(name, components); }

    /// <summary>
    /// The parent is optional; with null the label is a root object of the scene.
    /// </summary>
    static Text Label(string name, string text, Transform parent = null)
    {
        Text t = Obj(name, typeof(Text)).GetComponent<Text>();
        t.text = text;
        t.transform.SetParent(parent);
        return t;
    }

    /// <summary>
    /// The label child is named after the button plus "Label", and Program.Click accepts either the
    /// button's name or this label's text.
    /// </summary>
    static GameObject Btn(string name, string label, UnityAction onClick)
    {
        GameObject go = Obj(name, typeof(Button));
        go.GetComponent<Button>().onClick.AddListener(onClick);
        Label(name + "Label", label, go.transform);
        return go;
    }

    static void Tog(string name, UnityAction onChange)
    {
        Obj(name, typeof(Toggle)).GetComponent<Toggle>().onValueChanged.AddListener(on => onChange());
    }

    /// <summary>
    /// Placeholders carry only a name, which Program prints for sprites and the audio stub prints
    /// for clips.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }
    static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}
