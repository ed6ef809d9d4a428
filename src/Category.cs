using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Category screen; the static values tell the Gameplay scene which round to play.
/// </summary>
public class Category : MonoBehaviour
{
	/// <summary>
	/// 1 is the picture category and 2 the player's own words; every other number is a word
	/// category.
	/// </summary>
	public static int categoryIndex;
	public static string category;
	public static Color categoryTextColor;
	public static Color categoryBackgroundColor;
	public static Sprite[] categoryImageList;
	public static ICollection categoryWordList;
	public Sprite[] images;

	public void chooseCategory(int index)
	{
		SoundManager.instance.PlaySFX("Button");
		categoryIndex = index;
		categoryTextColor = Color.black;
		categoryBackgroundColor = Color.white;
		switch (index)
		{
			case 1: category = "Gambar"; categoryImageList = images; categoryTextColor = new Color(0.157f, 0.490f, 0.490f); break;
			case 2: category = "Kata Sendiri"; break;
			case 3: category = "Haiwan"; categoryWordList = Animal.mly; categoryTextColor = new Color(40f/255f, 125f/255f, 125f/255f); break;
			case 4: category = "Anime & Kartun"; categoryWordList = Anime.mly; break;
			case 5: category = "Kebudayaan"; categoryWordList = Cultural.mly; break;
			case 6: category = "Sukan"; categoryWordList = Sport.mly; categoryTextColor = new Color(90f/255f, 90f/255f, 90f/255f); break;
			case 7: category = "Makanan &\nBuah-buahan"; categoryWordList = Food.mly; categoryTextColor = new Color(40f/255f, 125f/255f, 125f/255f); break;
			case 8: category = "Permainan\nTradisional &\nDalaman"; categoryWordList = Traditional.mly; break;
			case 9: category = "Filem"; categoryWordList = Movies.mly; break;
			case 10: category = "Barangan"; categoryWordList = Barang.mly; categoryTextColor = new Color(0.329f, 0.325f, 0.2f); break;
		}
		// The player's own words are typed in first; SaveWord's play button then opens Gameplay.
		SceneManager.LoadScene(index == 2 ? "SaveWord" : "Gameplay");
	}
}
