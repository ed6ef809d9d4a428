/*
 * Drives the menus through Game.Play and checks screens by index, where screen k is the output
 * after the k-th command. Game.ToMenu takes two commands, so the main menu is screens[2]. The
 * tests cover the language buttons, the main menu's links and quit, the help pages and swipes, and
 * the kept settings with their effect on sound and the round timer. They also cover fitting the
 * camera to 16:9.
 */
using System.Linq;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ALanguageButtonClicksAndOpensTheMainMenuWithAdsRequestedAndTheBannerHidden()
    {
        // The language click only plays its sound at screens[1]; the main menu appears after the
        // 0.6 s wait.
        string[] screens = Game.Play("click English\nwait 0.6\n");
        Assert.Contains("Ads: interstitial loaded", screens[0]);
        Assert.Contains("Ads: banner hidden", screens[0]);
        Assert.Contains("sound Click", screens[1]);
        Assert.Contains("[Mainmenu]", screens[2]);
    }

    [Fact]
    public void TheMainMenuOpensSettingsAndHelpComesBackAndQuits()
    {
        string[] screens = Game.Play(Game.ToMenu + "click Setting\nclick Back\nclick Help\nclick Back\nclick Play\n");
        Assert.Contains("[Option]", screens[3]);
        Assert.Contains("[Mainmenu]", screens[4]);
        Assert.Contains("[Help]", screens[5]);
        Assert.Contains("[Mainmenu]", screens[6]);
        Assert.Contains("[Player]", screens[7]);
        Assert.Contains("(the game has quit)", Game.Play(Game.ToMenu + "click Quit\n")[3]);
    }

    [Fact]
    public void HelpShowsThePageOfTheChosenLanguageAndSwipesBetweenItsFourPages()
    {
        // The -20 swipe is too short to turn page 1. Four -100 swipes reach page 4 by screens[7]
        // and stay there, and the +100 swipe goes back to page 3.
        string[] screens = Game.Play("click English\nwait 0.6\nclick Help\nswipe -20 0\n" + Game.Repeat("swipe -100 0\n", 4) + "swipe 100 0\n");
        Assert.Contains("1E: sprite Page1E-1", screens[3]);
        Assert.DoesNotContain("  1: ", screens[3]);
        Assert.Contains("1E: sprite Page1E-1", screens[4]);
        Assert.Contains("1E: sprite Page1E-2", screens[5]);
        Assert.Contains("1E: sprite Page1E-4", screens[7]);
        Assert.Contains("1E: sprite Page1E-4", screens[8]);
        Assert.Contains("1E: sprite Page1E-3", screens[9]);
        string malay = Game.Play(Game.ToMenu + "click Help\n")[3];
        Assert.Contains("  1: sprite Page1-1", malay);
        Assert.DoesNotContain("1E: ", malay);
    }

    [Fact]
    public void SettingsAreKeptWhenReopenedAndSoundOffMutes()
    {
        // ToggleOff and Toggle90 are set and kept, so Back at screens[6] plays at volume 0.
        // ToggleOn then restores volume 1, and the round runs with the 90 setting.
        string[] screens = Game.Play(Game.ToMenu + "click Setting\ntoggle ToggleOff\ntoggle Toggle90\nclick Back\nclick Setting\ntoggle ToggleOn\nclick Back\n"
            + "click Play\nclick 1\nclick Animal\nwait 6.7\n");
        Assert.Contains("sound Button (volume 0)", screens[6]);
        Assert.Contains("ToggleOff: toggle on", screens[7]);
        Assert.Contains("ToggleOn: toggle off", screens[7]);
        Assert.Contains("Toggle90: toggle on", screens[7]);
        Assert.Contains("Toggle60: toggle off", screens[7]);
        Assert.Contains("sound Button (volume 1)", screens[9]);
        Assert.Equal("89", Game.Text(screens.Last(), "TimeText"));
        string[] longest = Game.Play(Game.ToMenu + "click Setting\ntoggle Toggle120\nclick Back\nclick Play\nclick 1\nclick Animal\nwait 6.7\n");
        Assert.Equal("119", Game.Text(longest.Last(), "TimeText"));
    }

    [Fact]
    public void EveryScreenFitsTheCameraToSixteenByNineAndLogsItsName()
    {
        string[] screens = Game.Play(Game.ToMenu + "click Setting\n", "1024 768");
        // At 1024 by 768 a 16:9 view is 1024 by 576, so height = 576 / 768 = 0.75 and y = (1 -
        // 0.75) / 2 = 0.125.
        Assert.Contains("rect (x:0.00, y:0.12, width:1.00, height:0.75)", screens[3]);
        Assert.Contains(screens[3].Split('\n'), l => l.StartsWith("Analytics: screen ") && l.EndsWith(" - Option"));
        Assert.Contains(screens[2].Split('\n'), l => l.StartsWith("Analytics: screen ") && l.EndsWith(" - Mainmenu"));
        // At 1440 by 720 the view is 1280 wide, so width = 1280 / 1440 ≈ 0.89 and x ≈ 0.06. The
        // default 1280 by 720 is already 16:9 and fills the screen.
        Assert.Contains("rect (x:0.06, y:0.00, width:0.89, height:1.00)", Game.Play("", "1440 720")[0]);
        Assert.Contains("rect (x:0.00, y:0.00, width:1.00, height:1.00)", Game.Play("")[0]);
    }
}
