using Xunit;

public class ExampleTests
{
    [Fact]
    public void StartsOnSceneZeroAndReachesOtherScenes()
    {
        string[] screens = Game.Play("scene Option\nclick Back\n");
        Assert.StartsWith("Analytics: screen com.drabera.guesslah - Bahasa", screens[0]);
        Assert.Contains("[Bahasa]", screens[0]);
        Assert.Contains("[Option]", screens[1]);
        Assert.Contains("[Mainmenu]", screens[2]);
    }
}
