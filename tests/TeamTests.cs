/*
 * Plays one-, two- and three-team games from the category screen and checks the team result, the
 * winner and the return to the main menu. Every round uses the shared Round script, in which one
 * left tap gives the team a score of 1. The multi-team tests reverse the screens so that indices
 * count from the end and don't depend on how many screens the setup commands add.
 */
using System.Linq;
using Xunit;

public class TeamTests
{
    /// <summary>
    /// Seven seconds to the first item, one correct tap, then 62 seconds to reach the score.
    /// </summary>
    const string Round = "wait 7\ntap left\nwait 1.1\nwait 62\n";

    [Fact]
    public void OneTeamSeesAnInterstitialOnChoosingAndOnTheScoreThenGoesToTheMenu()
    {
        // Screen 4 is the category screen with an interstitial; Round ends on the score at 9,
        // which shows another, and Next at 10 leads to the main menu.
        string[] screens = Game.Play(Game.ToCategories(1) + "click Animal\n" + Round + "click Next\n");
        Assert.Contains("Ads: interstitial shown", screens[4]);
        Assert.Contains("[Category]", screens[4]);
        Assert.Contains("[Score]", screens[9]);
        Assert.Contains("Ads: interstitial shown", screens[9]);
        Assert.Equal("1", Game.Text(screens[9], "MainScore"));
        Assert.Contains("[Mainmenu]", screens[10]);
    }

    [Fact]
    public void TwoTeamsTakeTurnsThenANewGameClearsTheOldScores()
    {
        // From the end, 10 is the first Next after team 1's score, 9 is team 2's category screen,
        // 6 is the winner after team 2 waits 69 seconds without tapping, 5 is the main menu, and 0
        // is the next game's first team screen, where team 2's score is empty again.
        string[] s = Game.Play(Game.ToCategories(2) + "click Animal\n" + Round + "click Next\nclick Next\nclick Sport\nwait 69\nclick Next\nclick Next\n"
            + "click Play\nclick 2\nclick Food\nwait 69\nclick Next\n").Reverse().ToArray();
        Assert.Equal("1", Game.Text(s[10], "team1"));
        Assert.Null(Game.Text(s[10], "team3"));
        Assert.Equal("GILIRAN KUMPULAN SETERUSNYA!", Game.Text(s[10], "TeamResult"));
        Assert.Null(Game.Text(s[10], "MainScore"));
        Assert.Contains("[Category]", s[9]);
        Assert.Equal("0", Game.Text(s[6], "team2"));
        Assert.Equal("TAHNIAH KEPADA PEMENANG!", Game.Text(s[6], "TeamResult"));
        Assert.Contains("[Mainmenu]", s[5]);
        Assert.Equal("0", Game.Text(s[0], "team1"));
        Assert.Equal("", Game.Text(s[0], "team2"));
        Assert.Equal("GILIRAN KUMPULAN SETERUSNYA!", Game.Text(s[0], "TeamResult"));
    }

    [Fact]
    public void ThreeTeamsShowEveryScoreAndTheWinnerAfterTheThird()
    {
        // Each team adds seven commands; from the end, 0 is the main menu, 1 is the winner with
        // three scores of 1, 8 is the team screen after the second team's round, and 7 is the
        // category screen that follows it.
        string[] s = Game.Play(Game.ToCategories(3) + Game.Repeat("click Animal\n" + Round + "click Next\nclick Next\n", 3)).Reverse().ToArray();
        Assert.Contains("[Category]", s[7]);
        Assert.Equal("GILIRAN KUMPULAN SETERUSNYA!", Game.Text(s[8], "TeamResult"));
        Assert.Equal(new[] { "1", "1", "1" }, new[] { "team1", "team2", "team3" }.Select(t => Game.Text(s[1], t)));
        Assert.Equal("TAHNIAH KEPADA PEMENANG!", Game.Text(s[1], "TeamResult"));
        Assert.Contains("[Mainmenu]", s[0]);
    }
}
