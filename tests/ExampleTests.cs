/*
 * Checks that a run opens on the Bahasa scene and logs it, and that the scene command and Back
 * reach Option and then Mainmenu.
 */
using Xunit;

public class ExampleTests
{
    [Fact]
    public void StartsOnSceneZeroAndReachesOtherScenes()
    {
        string[] screens = Game.Play("scene Option\nclick Back\n");
        string logged = screens[0].Split('\n')[0];
        Assert.StartsWith("Analytics: screen ", logged);
        Assert.EndsWith(" - Bahasa", logged);
        Assert.Contains("[Bahasa]", screens[0]);
        Assert.Contains("[Option]", screens[1]);
        Assert.Contains("[Mainmenu]", screens[2]);
    }
}
