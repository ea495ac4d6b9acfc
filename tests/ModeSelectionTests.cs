/*
 * Checks the mode selection screen: the pending first mode is preselected and the others are
 * locked around it, a ghost race needs a connection, and Play starts exactly one run. It works on
 * the text the "show" command prints, one line per object path.
 */
using System.Linq;
using Xunit;

public class ModeSelectionTests
{
    const string Open = "click GuiManager ChangeGui UiModeSelection";
    const string Screen = "click UiModeSelection ";

    [Fact]
    public void ThePendingModeIsSelectedAndLockedAroundThenPlayStartsTheRunOnce()
    {
        string shown = Play.Run("wait 5", Open, "wait 1", "show");
        // Exactly one line must mark a selected button, and the third segment of its path is that
        // button's name.
        Assert.Equal("_buttonOnWay", Assert.Single(shown.Split('\n'), l => l.Contains("/_selected: selected")).Split('/')[2]);
        Assert.Contains("_buttonQM: locked", shown);
        Assert.DoesNotContain("_buttonOW", shown);

        shown = Play.Then(Screen + "goRaceVsGhost", "show");
        Assert.Contains("_buttonRaceVsGhost/_selected", shown);
        Assert.Contains("_weatherBlockImage", shown);

        // Pressing goPlay twice logs a single press, so the run starts once, and that run clears
        // the pending first mode.
        string played = Play.Then(Screen + "goOneWay", Screen + "goPlay", Screen + "goPlay", "wait 3");
        Assert.Single(played.Split('\n'), l => l.Contains("ButtonPress goPlay"));
        Assert.Equal(eGameMode.OneWay, Game.Instance.GameModeConfig.Game);
        Assert.False(Configuration.Instance.GameMode.GetFirstPlayMode().Active);
    }

    [Fact]
    public void WithNoConnectionRaceVsGhostWarnsAndPlayWorksAgain()
    {
        Play.Run("wait 5", Open, "wait 1");
        // Offline makes the ghost race show a no-connection warning over the simple loading
        // screen. Closing the warning removes both.
        Main.Instance.ChallengesWebService.Offline = true;
        string warned = Play.Then(Screen + "goRaceVsGhost", Screen + "goPlay", "show");
        Assert.Contains("_title: No connection", warned);
        Assert.Contains("[UiLoadingSimple]", warned);
        Assert.DoesNotContain("[UiLoadingSimple]", Play.Then("click UIGenericPopUp OnOk", "wait 0.1", "show"));

        Main.Instance.ChallengesWebService.Offline = false;
        // With the connection back, Play searches and then starts a Quickmatch, with the weather
        // taken from the first ghost.
        Assert.Contains("Searching players", Play.Then(Screen + "goPlay", "wait 0.1", "show"));
        Play.Then("wait 9");
        Assert.Equal(eRaceMode.Quickmatch, Game.Instance.GameModeConfig.Race);
        Assert.Equal(Main.Instance.GhostBikeManager.GetGhostBikes()[0].Weather, WeatherController.Instance.GetWeather());
    }
}
