/*
 * Results screen after a round: it lists the correct and wrong words kept by GameManager, or only
 * counts when the category index is 1, shows the total score and requests an interstitial ad. With
 * more than one team, the first button press stores this team's score in the static
 * `ScoreCollection` and switches to the team score panel; the next press loads Category for the
 * next team, or Mainmenu after the last team. `currentPlayerAmount` counts finished teams across
 * scene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class score : MonoBehaviour
{
    public static List<int> ScoreCollection = new List<int>();
    private string correctListString;
    private string wrongListString;
    private bool showScore;
    private bool openMenu;
    public static int currentPlayerAmount;

    public UnityEngine.UI.Text mainScore;
    public UnityEngine.UI.Text[] team;
    public Text teamResultText;
    public GameObject itemList;
    public GameObject teamScoreList;
    public AudioClip click;

    void Start()
    {
        itemList.SetActive(true);
        teamScoreList.SetActive(false);

        // With a single player the button goes straight to the main menu.
        if (Player.TotalPlayerAmount > 1)
        {
            showScore = true;
            openMenu = false;
        }
        else
        {
            showScore = false;
            openMenu = true;
        }

        UnityEngine.UI.Text textBetul = GameObject.Find("TextCorrect").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text textSalah = GameObject.Find("TextWrong").GetComponent<UnityEngine.UI.Text>();

        textBetul.text = CorrectListToText();
        textSalah.text = WrongListToText();
        mainScore.text = (GameManager.totalCorrectScore).ToString();

        GoogleMobileAdsManager.Instance.ShowAfterGameInterstitial();
    }

    public void GoToCategory()
    {
        SoundManager.instance.PlaySFX("Button");

        if (showScore)
        {
            // Scores are appended in play order and `team[i]` shows the i-th: with three teams,
            // after the second round two scores are shown with the next-team message.
            currentPlayerAmount++;
            ScoreCollection.Add(GameManager.totalCorrectScore);
            GameObject.Find("ScoreBox").SetActive(false);
            itemList.SetActive(false);
            teamScoreList.SetActive(true);
            if (Player.TotalPlayerAmount == 2)
            {
                // With two teams the third score slot is hidden.
                GameObject.Find("team3").SetActive(false);
            }
            for (int i = 0; i < currentPlayerAmount; i++)
            {
                team[i].text = ScoreCollection[i].ToString();
            }
            if (currentPlayerAmount == Player.TotalPlayerAmount)
            {
                teamResultText.text = "TAHNIAH KEPADA PEMENANG!";
            }
            else
            {
                teamResultText.text = "GILIRAN KUMPULAN SETERUSNYA!";
            }
            showScore = false;
        }
        else
        {
            // After the last team's panel has been shown, the next press goes to the main menu;
            // neither counter is reset here.
            if (currentPlayerAmount == Player.TotalPlayerAmount)
            {
                openMenu = true;
            }
            if (openMenu)
            {
                SceneManager.LoadScene("Mainmenu");
            }
            else
            {
                SceneManager.LoadScene("Category");
            }
        }
    }

    public void goToMenu()
    {
        SoundManager.instance.PlaySFX("Button");
        SceneManager.LoadScene("Mainmenu");
    }

    public string CorrectListToText()
    {
        // When the index is 1 only the size of `correctSpriteList` is shown.
        if (Category.categoryIndex == 1)
        {
            correctListString = GameManager.correctSpriteList.Count.ToString() + " Gambar";
        }
        else
        {
            // Each word goes on its own line after a newline; the field starts as null, which
            // concatenates as empty, so the text begins with a newline.
            for (int i = 0; i < GameManager.correctList.Count; i++)
            {
                correctListString = correctListString + "\n" + GameManager.correctList[i].ToString();
            }
        }
        return correctListString;
    }

    public string WrongListToText()
    {
        // As above, using `wrongSpriteList` and `wrongList`.
        if (Category.categoryIndex == 1)
        {
            wrongListString = GameManager.wrongSpriteList.Count.ToString() + " Gambar";
        }
        else
        {
            for (int i = 0; i < GameManager.wrongList.Count; i++)
            {
                wrongListString = wrongListString + "\n" + GameManager.wrongList[i].ToString();
            }
        }
        return wrongListString;
    }

}
