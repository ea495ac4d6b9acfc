using Xunit;

/// <summary>A race against the AI (issue 7), after the demo, through the start like a player.</summary>
public class RaceTests
{
    /// <summary>Race vs AI at the level reached by that many clicks from Easy; the commands once it is playing.</summary>
    static string Race(int levelClicks, params string[] then)
    {
        EndlessTests.AfterDemo("click UiMenuMap OnRaceIASelected");
        for (int i = 0; i < levelClicks; i++)
        {
            Play.Then("click UiMenuMap_Panel_Configurations OnIALevelNext");
        }
        Play.Then("click UiMenuMap OnPlay");
        EndlessTests.Until(eGameState.play);
        return Play.Then(then);
    }

    [Theory]
    [InlineData(0, "LevelComplete Race", "You win", 50)]
    [InlineData(3, "LevelDie Race", "You lose", 0)]
    public void EasyIsWonAndExtremeLost(int levelClicks, string analytics, string result, int coins)
    {
        string end = Race(levelClicks, "wait 60", "show");
        Assert.Contains(analytics, end);
        Assert.Contains("LabelGameOver: " + result, end);
        Assert.Contains("Store: +" + coins + " coins", end);
    }

    [Fact]
    public void ACrashEndsTheRaceWithNoRevive()
    {
        string end = Race(0, "wait 6", "collide CarController IACarController", "wait 3", "show");
        Assert.Contains("LevelDie Race", end);
        Assert.Contains("[UiGameOver]", end);
        Assert.DoesNotContain("[UiRevive]", end);
    }

    [Fact]
    public void SurrenderIsALoss()
    {
        string end = Race(0, "wait 6", "click Game setSurrender", "wait 3", "show");
        Assert.Contains("LevelDie Race", end);
        Assert.Contains("LabelGameOver: You lose", end);
        Assert.Contains("Store: +0 coins", end);
    }
}
