/*
 * Checks the custom word list, which is reached through the menus with one team. The tests check
 * that added words survive into a later run that shares the prefs file, that a reset clears them
 * only once confirmed, and that blank and repeated words are refused. They also check that play
 * starts only with twenty words. Screen k is the output after the k-th command, so s[5] is the
 * list as first opened.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class CustomWordTests
{
    /// <summary>
    /// Five commands: Melayu, the 0.6 s wait, Play, 1 team, then Custom.
    /// </summary>
    static readonly string ToList = Game.ToCategories(1) + "click Custom\n";

    [Fact]
    public void OwnWordsAreKeptAfterARestartAndGoneAfterAConfirmedReset()
    {
        string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        string[] words = { "Kuda Laut", "Ais & Krim", "Mat's", "Biri-biri" };
        Game.Play(ToList + string.Concat(words.Select(w => "type " + w + "\nclick Submit\n")), prefs: prefs);
        // Screens 6 to 9 follow AskReset, Cancel, AskReset and Reset. Passing the same prefs path
        // is what carries the four words into this run.
        string[] s = Game.Play(ToList + "click AskReset\nclick Cancel\nclick AskReset\nclick Reset\n", prefs: prefs);
        Assert.Equal("4", Game.Text(s[5], "WordCount"));
        Assert.All(words, w => Assert.Contains("ButtonWord(Clone): button \"" + w + "\"", s[5]));
        Assert.Contains("  Reset: button", s[6]);
        Assert.Equal("4", Game.Text(s[7], "WordCount"));
        Assert.DoesNotContain("  Reset: button", s[7]);
        Assert.Equal("0", Game.Text(s[9], "WordCount"));
        Assert.DoesNotContain("ButtonWord", s[9]);
        Assert.Equal("0", Game.Text(Game.Play(ToList, prefs: prefs)[5], "WordCount"));
        File.Delete(prefs);
    }

    [Fact]
    public void TheListRefusesBlankAndRepeatedWordsAndPlaysOnlyWithTwenty()
    {
        // Screens 6 to 15 follow the ten added commands. s[11] follows the blank submit, s[12]
        // follows Play with one word, and s[13] follows the 5.1 s wait that clears the warning.
        string[] s = Game.Play(ToList + "type Gajah\nclick Submit\ntype Gajah\nclick Submit\ntype    \nclick Submit\nclick Play\nwait 5.1\nclick Gajah\nclick Back\n");
        Assert.Equal("1", Game.Text(s[11], "WordCount"));
        Assert.Equal(1, s[11].Split('\n').Count(l => l.Contains("ButtonWord")));
        Assert.Contains("sound PassSound", s[12]);
        Assert.Contains("Warning: text", s[12]);
        Assert.Contains("[SaveWord]", s[12]);
        Assert.DoesNotContain("Warning: text", s[13]);
        Assert.Equal("Gajah", Game.Text(s[14], "Text"));
        Assert.Equal("0", Game.Text(s[14], "WordCount"));
        Assert.Contains("[Category]", s[15]);
        string[] full = Game.Play(ToList + string.Concat(Enumerable.Range(1, 20).Select(i => "type Kata " + i + "\nclick Submit\n")) + "click Play\n");
        Assert.Contains("[Gameplay]", full.Last());
    }
}
