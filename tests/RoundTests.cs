/*
 * Drives the game through scripted text commands with Game.Play and checks the returned screens,
 * where each command adds one screen after an initial one. Game.Text reads a named object's text
 * from a screen, and Game.Holds checks an item against a category list, so each test picks its
 * screens by their position in the script. The tests cover every category button, the picture
 * round, own words typed through Custom, and lists that run out before the time ends.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class RoundTests
{
    [Fact]
    public void EachCategoryStartsItsRoundWithItsTitleAndItems()
    {
        // Each entry pairs a button with the title its round must show and the list its items come
        // from; some titles keep embedded line breaks.
        var words = new (string button, string title, ICollection list)[]
        {
            ("Animal", "Haiwan", Animal.mly), ("Anime", "Anime & Kartun", Anime.mly), ("Cultural", "Kebudayaan", Cultural.mly),
            ("Sport", "Sukan", Sport.mly), ("Food", "Makanan &\nBuah-buahan", Food.mly),
            ("Traditional", "Permainan\nTradisional &\nDalaman", Traditional.mly), ("Movies", "Filem", Movies.mly), ("Barang", "Barangan", Barang.mly),
        };
        // Each category adds four commands after the category screen at index 4, so category i's
        // title is at 5 + 4i; the eight categories fill 5 to 36, click Picture lands at 37 and its
        // first picture at 38.
        string[] s = Game.Play(Game.ToCategories(1) + string.Concat(words.Select(w => "click " + w.button + "\nwait 2\nwait 5\nclick Back\n"))
            + "click Picture\nwait 7\nclick Back\nclick Custom\nclick Back\nkey escape\n");
        for (int i = 0; i < words.Length; i++)
        {
            // The click shows the title, the two-second wait shows the get-ready text with 5, the
            // five-second wait shows an item, and Back returns to the category screen.
            Assert.Equal(words[i].title, Game.Text(s[5 + 4 * i], "MainText"));
            Assert.Equal("Bersedia\n5", Game.Text(s[6 + 4 * i], "MainText"));
            Assert.True(Game.Holds(words[i].list, Game.Text(s[7 + 4 * i], "MainText")), words[i].button);
            Assert.Contains("[Category]", s[8 + 4 * i]);
        }
        // The picture round shows a sprite instead of text; the prefix is 20 characters long, so
        // Substring(20) leaves the sprite name to look up in Campur.mly.
        string picture = s[38].Split('\n').Single(l => l.StartsWith("  MainImage: sprite "));
        Assert.True(Game.Holds(Campur.mly, picture.Substring(20)));
        Assert.Null(Game.Text(s[38], "MainText"));
        // After Picture's Back at 39, Custom opens the word-saving screen, Back returns to the
        // categories, and escape goes to the player screen.
        Assert.Contains("[SaveWord]", s[40]);
        Assert.Contains("[Category]", s[41]);
        Assert.Contains("[Player]", s[42]);
    }

    [Fact]
    public void ARoundTimesOutWithItsItemsRecordedAsBetulAndPas()
    {
        // Screens run 6 first item, 7 Betul, 8 second item, 9 Pas, 11 third item, 12 Betul, 13
        // time-out; after the seven-second start, 1.1 + 1.1 + 56.1 + 1.2 = 59.5 seconds pass
        // before "Masa Tamat!" is checked.
        string[] s = Game.Play(Game.ToCategories(1) + "click Animal\nwait 7\ntap left\nwait 1.1\ntap right\nwait 1.1\nwait 56.1\ntap left\nwait 1.2\nwait 2\n");
        string first = Game.Text(s[6], "MainText"), second = Game.Text(s[8], "MainText"), third = Game.Text(s[11], "MainText");
        Assert.Equal("Betul", Game.Text(s[7], "MainText"));
        Assert.Contains("sound CorrectSound", s[7]);
        Assert.Equal("Pas", Game.Text(s[9], "MainText"));
        Assert.Contains("sound PassSound", s[9]);
        Assert.Equal("Betul", Game.Text(s[12], "MainText"));
        Assert.Equal("Masa Tamat!", Game.Text(s[13], "MainText"));
        // The countdown sound must appear on exactly one screen of the whole run.
        Assert.Single(s, screen => screen.Contains("sound 10SecCountdown"));
        Assert.Contains("[Score]", s[14]);
        Assert.Equal("2", Game.Text(s[14], "MainScore"));
        // Both lists begin with a line break, then hold the items in the order they were answered.
        Assert.Equal("\n" + first + "\n" + third, Game.Text(s[14], "TextCorrect"));
        Assert.Equal("\n" + second, Game.Text(s[14], "TextWrong"));
    }

    [Fact]
    public void ATapOrATiltCountsOnceDuringTheFeedback()
    {
        // Several taps and tilts here land while Betul or Pas is still showing and must not count,
        // leaving one correct answer and two passes; screen 18 is the right tap that follows the
        // -0.8 tilt.
        string[] s = Game.Play(Game.ToCategories(1) + "click Sport\nwait 7\ntilt 0.8\ntap right\nwait 0.5\ntilt 0\nwait 0.6\ntap right\ntap left\ntilt -0.95\ntilt 0\nwait 1.1\ntilt -0.8\ntap right\nwait 1.1\nwait 62\n");
        Assert.Equal(1, s.Count(screen => screen.Contains("sound CorrectSound")));
        Assert.Equal(2, s.Count(screen => screen.Contains("sound PassSound")));
        Assert.Equal("Pas", Game.Text(s[18], "MainText"));
        Assert.Equal("1", Game.Text(s.Last(), "MainScore"));
        // Splitting on line breaks and skipping the empty first entry leaves the two passed items.
        Assert.Equal(2, Game.Text(s.Last(), "TextWrong").Split('\n').Skip(1).Count());
    }

    [Fact]
    public void TwentyOwnWordsAreEachShownOnceThenSelesaiSemuaAndTheScore()
    {
        // Twenty type-and-Submit pairs fill screens 6 to 45, Play at 46 shows the own-words title,
        // and the seven-second wait at 47 shows the first word.
        string[] s = Game.Play(Game.ToCategories(1) + "click Custom\n" + string.Concat(Enumerable.Range(1, 20).Select(i => "type Kata " + i + "\nclick Submit\n"))
            + "click Play\nwait 7\n" + Game.Repeat("tap left\nwait 1.04\ntap right\nwait 1.04\n", 10) + "wait 2\n");
        // From 47 on, words sit on every second screen with the taps between them; 21 such screens
        // remain, and the last one holds the end message.
        List<string> shown = s.Skip(47).Where((screen, i) => i % 2 == 0).Select(screen => Game.Text(screen, "MainText")).ToList();
        Assert.Equal("Kata Sendiri", Game.Text(s[46], "MainText"));
        // Compared sorted, since only the set of words is fixed, not their order.
        Assert.Equal(Enumerable.Range(1, 20).Select(i => "Kata " + i).OrderBy(w => w), shown.Take(20).OrderBy(w => w));
        Assert.Equal("Selesai semua!", shown[20]);
        Assert.Contains("[Score]", s.Last());
        Assert.Equal("10", Game.Text(s.Last(), "MainScore"));
        // Left taps fall on even word positions, so those ten words form the correct list and the
        // odd ones the wrong list, in shown order.
        Assert.Equal(shown.Where((w, i) => i < 20 && i % 2 == 0), Game.Text(s.Last(), "TextCorrect").Split('\n').Skip(1));
        Assert.Equal(shown.Where((w, i) => i < 20 && i % 2 == 1), Game.Text(s.Last(), "TextWrong").Split('\n').Skip(1));
    }

    [Fact]
    public void EveryPictureAnsweredEndsOnSelesaiSemuaAndCountsTheGambar()
    {
        // Toggle120 is switched in Setting before a one-team picture round; 52 repetitions give 52
        // left and 52 right taps.
        string[] s = Game.Play(Game.ToMenu + "click Setting\ntoggle Toggle120\nclick Back\nclick Play\nclick 1\nclick Picture\nwait 7\n"
            + Game.Repeat("tap left\nwait 1.04\ntap right\nwait 1.04\n", 52) + "wait 2\n");
        // The end message sits on the screen before the final wait, and the score screen gives "52
        // Gambar" in both lists instead of naming the pictures.
        Assert.Equal("Selesai semua!", Game.Text(s[s.Length - 2], "MainText"));
        Assert.Equal("52", Game.Text(s.Last(), "MainScore"));
        Assert.Equal("52 Gambar", Game.Text(s.Last(), "TextCorrect"));
        Assert.Equal("52 Gambar", Game.Text(s.Last(), "TextWrong"));
    }
}
