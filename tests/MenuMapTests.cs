/*
 * Checks the map menu: the first-mode lock, the mode buttons, loading a run, and the back key.
 * Selected reaches private fields by reflection, through the modes manager to a button and then to
 * the button's _Selected object, and reports whether that object is active.
 */
using UnityEngine;
using Xunit;

public class MenuMapTests
{
    const string OpenMap = "click GuiManager ChangeGui UiMenuMap";

    static bool Selected(string button)
    {
        object manager = GameStart.Get(Object.FindObjectOfType<UiMenuMap>(), "_ModesButtonsManager");
        return ((GameObject)GameStart.Get(GameStart.Get(manager, button), "_Selected")).activeSelf;
    }

    [Fact]
    public void APendingFirstModeLocksTheOthersUntilItIsPlayed()
    {
        // While the one-way endless first mode is pending, picking multiplayer shows a popup and
        // the blocking overlay.
        string locked = Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnMultiplayerSelected", "show");
        Assert.Contains("-Play endless one way first", locked);
        Assert.NotNull(Object.FindObjectOfType<UiMenumap_blockmodes>());
        Play.Then("click UIGenericPopUp OnOk", "wait 0.1");
        Assert.Null(Object.FindObjectOfType<UIGenericPopUp>());

        // Playing and crashing the demo clears the pending mode, and with it the overlay.
        Play.Then("click UiMenuMap OnPlay", "wait 4", "collide CarController IACarController", "wait 4", OpenMap, "wait 1");
        Assert.Null(Object.FindObjectOfType<UiMenumap_blockmodes>());
        string chosen = Play.Then("click UiMenuMap OnMultiplayerSelected", "show");
        Assert.Contains("_textTitle: Multiplayer", chosen);
        Assert.Contains("_textDesc: 1 VS 3", chosen);
        Assert.True(Selected("_ButtonMultiplayer"));
        Assert.False(Selected("_ButtonEndless") || Selected("_ButtonRaceIA") || Selected("_ButtonStoryMode"));
        // Choosing multiplayer sets a Quickmatch race in the configuration.
        Assert.Equal(eRaceMode.Quickmatch, Configuration.Instance.GameMode.GetGameMode().Race);
    }

    [Fact]
    public void PlayLoadsTheRunWithTipsInTheChosenMode()
    {
        // 0.07 s after Play, the loading screen already shows its tips.
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnPlay", "wait 0.07");
        Assert.True(((GameObject)GameStart.Get(Object.FindObjectOfType<UILoading>(), "_tips")).activeSelf);
        Play.Then("wait 3");
        Assert.Equal(eGameMode.OneWay, Game.Instance.GameModeConfig.Game);
    }

    [Fact]
    public void BackGoesToBikeSelectionOnlyFromTheFront()
    {
        // While the popup is up, Escape keeps the map open. Once the popup is closed, Escape
        // returns to bike selection, and the garage moves to x -20.
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnStoryModeSelected", "key Escape", "wait 1");
        Assert.NotNull(Object.FindObjectOfType<UiMenuMap>());
        Play.Then("click UIGenericPopUp OnOk", "wait 0.1", "key Escape", "wait 1", "show");
        Assert.Null(Object.FindObjectOfType<UiMenuMap>());
        Assert.Equal(-20f, Object.FindObjectOfType<GarageBackground>().transform.localPosition.x);
    }
}
