/*
 * Opens scenes directly with the scene command and checks what each one shows. Category scenes
 * name their text object after the scene, except Campur, which shows a sprite instead. Each must
 * show an item from its list, react to a pass, time out with a vibration and reach the score
 * screen. The tests also cover leaving a category scene, the TestRandom round, the TestAcc tilt
 * readout and the TestDP swipe.
 */
using System.Collections;
using System.Linq;
using Xunit;

public class SceneTests
{
    [Fact]
    public void EachCategorySceneShowsItsOwnItemsAndTimesOutOnTheScore()
    {
        var scenes = new (string name, ICollection list)[]
        {
            ("Animal", Animal.mly), ("Anime", Anime.mly), ("Cultural", Cultural.mly), ("Sport", Sport.mly), ("Food", Food.mly),
            ("Traditional", Traditional.mly), ("Campur", Campur.mly), ("Movies", Movies.mly), ("Barang", Barang.mly),
        };
        // Each scene adds six commands from index 3, so scene i shows its item at 4 + 6i, Pas at 6
        // + 6i, the time-out at 7 + 6i and the score at 8 + 6i; the item is still shown after 65.3
        // seconds.
        string[] s = Game.Play(Game.ToMenu + string.Concat(scenes.Select(c => "scene " + c.name + "\nwait 65.3\ntilt -0.8\ntap right\nwait 1.2\nwait 1.5\n")));
        for (int i = 0; i < scenes.Length; i++)
        {
            // For Campur, the 21-character prefix before the sprite name is cut off.
            string item = scenes[i].name == "Campur"
                ? s[4 + 6 * i].Split('\n').Single(l => l.StartsWith("  GameObject: sprite ")).Substring(21)
                : Game.Text(s[4 + 6 * i], scenes[i].name);
            Assert.True(Game.Holds(scenes[i].list, item), scenes[i].name);
            Assert.Equal("Pas", Game.Text(s[6 + 6 * i], scenes[i].name));
            Assert.Equal("Masa Tamat!", Game.Text(s[7 + 6 * i], scenes[i].name));
            Assert.Contains("\nvibrate\n", s[7 + 6 * i]);
            Assert.Contains("[Score]", s[8 + 6 * i]);
        }
    }

    [Fact]
    public void BackOrEscapeInACategorySceneReturnsToTheCategories()
    {
        // Back at 4 and escape at 7 both return to the category screen, the latter after three
        // seconds inside Food.
        string[] s = Game.Play(Game.ToMenu + "scene Animal\nclick Back\nscene Food\nwait 3\nkey escape\n");
        Assert.Contains("[Category]", s[4]);
        Assert.Contains("[Category]", s[7]);
    }

    [Fact]
    public void TestRandomPlaysItsRoundEachTimeItOpens()
    {
        // Screen 1 shows the random category, the 5.1-second wait a word, Fire1 Correct!, Fire2
        // Pass, and the 15-second wait at 7 the time-out; reopening at 8 shows a new word at 9,
        // and five Fire1 presses end on the completion text.
        string[] s = Game.Play("scene TestRandom\nwait 5.1\nbutton Fire1\nwait 1.1\nbutton Fire2\nwait 1.1\nwait 15\n"
            + "scene TestRandom\nwait 5.1\n" + Game.Repeat("button Fire1\nwait 1.1\n", 5));
        Assert.Equal("Category:\n Random", Game.Text(s[1], "TestRandom"));
        Assert.True(Game.Holds(TestRandom.wordList, Game.Text(s[2], "TestRandom")));
        Assert.Equal("Correct!", Game.Text(s[3], "TestRandom"));
        Assert.True(Game.Holds(TestRandom.wordList, Game.Text(s[4], "TestRandom")));
        Assert.Equal("Pass", Game.Text(s[5], "TestRandom"));
        Assert.Equal("Time's up!", Game.Text(s[7], "TestRandom"));
        Assert.True(Game.Holds(TestRandom.wordList, Game.Text(s[9], "TestRandom")));
        Assert.Equal("Completed all!", Game.Text(s.Last(), "TestRandom"));
    }

    [Fact]
    public void TestAccShowsTheTiltAndTestDPGoesBackToSceneZeroOnASwipeDown()
    {
        // The third line of the readout follows the 0.5 tilt.
        Assert.Equal("0\n0\n0.5\n\n1", Game.Text(Game.Play("scene TestAcc\ntilt 0.5\n")[2], "TestAcc"));
        // An upward swipe leaves TestDP in place after one second, while a downward swipe shows
        // the Bahasa scene within 0.6 seconds.
        string[] s = Game.Play("scene TestDP\nswipe 0 100\nwait 1\nswipe 0 -100\nwait 0.6\n");
        Assert.Contains("[TestDP]", s[3]);
        Assert.Contains("[Bahasa]", s[5]);
    }
}
