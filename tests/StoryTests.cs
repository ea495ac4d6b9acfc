/*
 * Drives the game through scripted step strings to check story mode: one test finishes mission one
 * and checks that mission two unlocks and map progress rises, the other starts a story level from
 * the endless area.
 */
using Xunit;

public class StoryTests
{
    const string OpenMap = "click GuiManager ChangeGui UiMenuMap";

    [Fact]
    public void FinishingLevelOneOpensLevelTwoAndRaisesTheProgress()
    {
        // An earlier run, ended by a collision, comes before story mode is selected, so the map is
        // checked after a prior game.
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnPlay", "wait 4", "collide CarController IACarController", "wait 4", OpenMap, "wait 1");
        string map = Play.Then("click UiMenuMap OnStoryModeSelected", "click UiMenuMap OnPlay", "show");
        Assert.Contains("_progress: 0 %", map);
        Assert.Contains("_textTitle: Mission 1", map);
        // Level two stays disabled until level one is finished.
        Assert.Equal(eStoryLevelState.disabled, Main.Instance.StoryMode.GetStoryLevel(2).State);

        Assert.Contains("LabelGameOver: Mission 1 completed", Play.Then("click UiMenuMap OnPlay", "wait 30", "show"));
        Assert.Contains("_textTitle: Mission 2", Play.Then("click UiGameOver goMainMenu", "wait 5", "show"));
        Assert.Equal(eStoryLevelState.finished, Main.Instance.StoryMode.GetStoryLevel(1).State);
        Assert.Equal(eStoryLevelState.available, Main.Instance.StoryMode.GetStoryLevel(2).State);
        // Progress rises from 0 % to 12 % after one finished mission.
        Assert.Contains("_progress: 12 %", Play.Then("click UiMenuMap OnBack", "show"));
    }

    [Fact]
    public void ALevelPickedFromTheEndlessAreaStartsThatStoryLevel()
    {
        EndlessTests.AfterDemo("click UiMenuMap_LevelButton OnPress", "click UiMenuMap OnPlay", "wait 3");
        Assert.True(Game.Instance.GameModeConfig.StoryMode);
    }
}
