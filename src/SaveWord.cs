/*
 * Lets the player build a custom word list: typed words are added to the static ArrayList `mly`,
 * saved as a string array under the PlayerPrefs key "mly" through PlayerPrefsX, and shown as a
 * column of spawned buttons. Start loads the saved array into `words` and runs SubmitWord once, so
 * the list and buttons are rebuilt even with an empty input. SubmitWord and DeleteWord change
 * `mly`, copy it back into `words`, save it, destroy the old buttons and call NewButtons, which
 * rebuilds them from `words`. Gameplay opens only once at least 20 words exist.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SaveWord : MonoBehaviour
{
    public GameObject inputWord;
    public GameObject buttonWord;
    public GameObject buttonWordParent;
    public GameObject buttonPlay;
    public GameObject panelResetMalay;
    public GameObject warningText;
    public Text wordCount;
    /// <summary>
    /// Static, so its contents outlive this component; SubmitWord replaces them with the saved
    /// array whenever that array is non-empty.
    /// </summary>
    public static ArrayList mly = new ArrayList();
    /// <summary>
    /// Array copy of `mly` in the same order; NewButtons reads only this, so it must be refreshed
    /// from `mly` before every rebuild.
    /// </summary>
    private string[] words;

    // Use this for initialization

    void Start()
    {
        // Must run before SubmitWord, which reads `words.Length` first.
        words = PlayerPrefsX.GetStringArray("mly");
        SubmitWord();
        wordCount.text = mly.Count.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SubmitWord()
    {
        string text = inputWord.GetComponent<Text>().text;

        // A non-empty saved array overwrites `mly`; when it is empty (for example right after
        // Reset), `mly` is left as it is.
        if (words.Length > 0)
        {
            mly.Clear();
            mly.AddRange(words);
        }

        // `ada` marks an exact, case-sensitive match: with "Kucing" stored, a second "Kucing" is
        // refused but "kucing" is added.
        bool ada = false;
        words = (string[])mly.ToArray(typeof(string));

        for (int i = 0; i < words.Length; i++)
        {
            if (text == words[i])
            {
                ada = true;
                break;
            }
        }
        // Blank or whitespace-only input and duplicates are skipped, but the stored text is the
        // untrimmed input, so " Kucing" and "Kucing" count as different words.
        if (text.Trim() != string.Empty && !ada)
        {
            mly.Add(text);
            wordCount.text = mly.Count.ToString();
            words = (string[])mly.ToArray(typeof(string));
            PlayerPrefsX.SetStringArray("mly", words);
        }
        else
        {
            words = (string[])mly.ToArray(typeof(string));
        }


        // Destroy takes effect at the end of the frame, so the old children still exist while
        // NewButtons adds the new ones; the new positions come from the index, not from the child
        // count.
        foreach (Transform child in buttonWordParent.transform)
        {
            Destroy(child.gameObject);
        }
        NewButtons();

        // The InputField sits on the parent of `inputWord`, whose Text was read above; clearing it
        // readies the field for the next word.
        inputWord.transform.parent.GetComponent<InputField>().text = string.Empty;
    }

    public void NewButtons()
    {
        // Each copy is placed one step below the last, the step being the template height minus 6,
        // so neighbours overlap by 6: with height 40 the offsets are 0, -34, -68.
        for (int k = 0; k < words.Length; k++)
        {
            GameObject obj = Instantiate(buttonWord, Vector3.zero, Quaternion.identity);
            obj.transform.SetParent(buttonWordParent.transform);

            GameObject textWord = obj.transform.Find("TextWord").gameObject;
            textWord.GetComponent<Text>().text = words[k];
            obj.GetComponent<RectTransform>().sizeDelta = buttonWord.GetComponent<RectTransform>().sizeDelta;
            obj.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            float y = (buttonWord.GetComponent<RectTransform>().sizeDelta.y - 6) * k;
            obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -y);

            Button entryButton = obj.GetComponent<Button>();
            string textButton = textWord.GetComponent<Text>().text;
            // Copies `k` so each listener keeps its own index; a lambda capturing the `for`
            // variable itself would see its final value.
            int ind = k;
            // Tapping a word deletes it and puts it back in the input field, where it can be
            // edited and submitted again.
            entryButton.onClick.AddListener(() => DeleteWord(textButton, ind));
        }

        float x = buttonWord.GetComponent<RectTransform>().sizeDelta.x;
        float y1 = buttonWord.GetComponent<RectTransform>().sizeDelta.y;
        // The container is sized to the full template height times the count (3 words at height 40
        // give 120), a little taller than the overlapped stack.
        buttonWordParent.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y1 * words.Length);

    }

    /// <summary>
    /// `index` is the button's position when it was built; because the buttons are rebuilt after
    /// every change, it matches the order in `mly`.
    /// </summary>
    public void DeleteWord(string textButton, int index)
    {
        inputWord.transform.parent.GetComponent<InputField>().text = textButton;
        mly.RemoveAt(index);
        wordCount.text = mly.Count.ToString();
        words = (string[])mly.ToArray(typeof(string));
        PlayerPrefsX.SetStringArray("mly", words);
        foreach (Transform child in buttonWordParent.transform)
        {
            Destroy(child.gameObject);
        }
        NewButtons();
    }

    public void AskReset()
    {
        panelResetMalay.SetActive(true);
    }

    public void Cancel()
    {
        panelResetMalay.SetActive(false);
    }

    /// <summary>
    /// Empties the in-memory and saved lists; `words` is re-read from the deleted key so the old
    /// array in it is not copied back into `mly` by SubmitWord. The buttons are destroyed but
    /// NewButtons is not called.
    /// </summary>
    public void Reset()
    {
        mly.Clear();
        wordCount.text = mly.Count.ToString();

        PlayerPrefs.DeleteKey("mly");
        words = PlayerPrefsX.GetStringArray("mly");
        foreach (Transform child in buttonWordParent.transform)
        {
            Destroy(child.gameObject);
        }

        panelResetMalay.SetActive(false);
    }

    public void GoToCategory()
    {
        SoundManager.instance.PlaySFX("Button");
        SceneManager.LoadScene("Category");
    }

    public void GoToGameplay()
    {
        // With fewer than 20 words the pass sound plays and a warning is shown instead of loading
        // the game.
        if (mly.Count < 20)
        {
            SoundManager.instance.PlaySFX("PassSound");
            StartCoroutine(warningTextPrompt());
        }
        else
        {
            SoundManager.instance.PlaySFX("Button");
            SceneManager.LoadScene("Gameplay");
        }
    }

    /// <summary>
    /// Each call starts its own coroutine, so a second tap within five seconds has its warning
    /// hidden early by the first one.
    /// </summary>
    IEnumerator warningTextPrompt()
    {
        warningText.SetActive(true);
        yield return new WaitForSeconds(5f);
        warningText.SetActive(false);
    }
}
