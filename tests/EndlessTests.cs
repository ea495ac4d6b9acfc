/*
 * Drives endless runs through scripted player commands: Play.Run starts the game, Play.Then steps
 * frames, clicks, collides and returns the text output, and the tests check scores, timer,
 * checkpoints and traffic on the live Game singleton. AfterDemo plays and crashes the pending demo
 * run first, so later map choices are unlocked. Until polls frame by frame for a game state, and
 * the tests call it before any assert on a run, because the run loads over several frames.
 */
using System.Linq;
using InGameItems;
using UnityEngine;
using Xunit;

/// <summary>Endless runs (issue 6), through the start like a player.</summary>
public class EndlessTests
{
    const string OpenMap = "click GuiManager ChangeGui UiMenuMap";

    /// <summary>
    /// Reads Game.Instance on every access instead of caching it, so a run loaded later is seen,
    /// and so is a null once a run has ended, as TheDemoEndsWhenTimeRunsOut checks.
    /// </summary>
    static Game Game { get { return Game.Instance; } }

    /// <summary>Plays the demo (a crash sends it back to the menu), opens the map, then the commands.</summary>
    internal static string AfterDemo(params string[] then)
    {
        // The first OnPlay starts the demo, and the collision at 8 s crashes it, which returns to
        // the menu. The map is opened again so the commands in then start from the map screen.
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnPlay", "wait 8", "collide CarController IACarController", "wait 4", OpenMap, "wait 1");
        return Play.Then(then);
    }

    /// <summary>Runs frames until the game reaches that state (10 s at most).</summary>
    internal static void Until(eGameState state)
    {
        // Takes at most 100 steps of 0.1 s, about 10 s. The null check keeps it waiting while the
        // run is still loading. On timeout it returns without error, and the caller's next assert
        // fails instead.
        for (int i = 0; i < 100 && (Game == null || Game.getGameState() != state); i++)
        {
            Play.Then("wait 0.1");
        }
    }

    [Fact]
    public void ARunPassesACheckpointCrashesRevivesAndEndsWithCoins()
    {
        AfterDemo("click UiMenuMap OnPlay");
        Until(eGameState.play);
        // By 12 s into the run the player has passed the first checkpoint, which sits at z 500 as
        // the next test shows.
        Play.Then("wait 12");
        Assert.Equal(1, ScoresManager.Instance.Checkpoints);

        // A crash first shows the finish screen, and 2 s later the revive offer.
        Assert.Contains("[UiFinishGame]", Play.Then("collide CarController IACarController", "wait 0.1", "show"));
        Assert.Contains("[UiRevive]", Play.Then("wait 2", "show"));
        Vector3 crash = Game.getPlayerBike().transform.position;

        // Reviving starts a countdown from 3 and leaves the bike exactly where it crashed.
        Assert.Contains("_countText: 3", Play.Then("click Game setRevive", "wait 0.7", "show"));
        Assert.Equal(crash, Game.getPlayerBike().transform.position);
        Until(eGameState.play);

        int coins = ScoresManager.Instance.Coins.Total;
        Assert.True(coins > 0);
        // Ending the run pays exactly the coins collected, and the checkpoint money label shows 25
        // for the one checkpoint passed.
        string end = Play.Then("click Game setGameState end", "wait 3", "show");
        Assert.Contains("Store: +" + coins + " coins", end);
        Assert.Contains("[UiGameOver]", end);
        Assert.Contains("MoneyLabelCheckpoints: 25", end);
    }

    [Fact]
    public void ACheckpointAddsInitialTimeAndTheNextIsFurtherEachTime()
    {
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnPlay");
        Until(eGameState.play);
        Play.Then("wait 10");
        float before = Game.Timer;
        // At 10 s the first checkpoint, at z 500, is still ahead.
        Assert.Equal(500f, Game.Checkpoint.Position.z);

        Play.Then("wait 2");
        // It is passed between 10 s and 12 s, so the timer equals the earlier value minus the 2 s
        // elapsed plus 30 s, within 0.1 s. The next checkpoint moves to 1250, a gap of 750 after
        // the first 500.
        Assert.Equal(before - 2f + 30f, Game.Timer, 0.1f);
        Assert.Equal(1250f, Game.Checkpoint.Position.z);

        Play.Then("wait 14");
        // The third checkpoint is at 2375, a gap of 1125, which is 1.5 times the previous 750.
        Assert.Equal(2375f, Game.Checkpoint.Position.z);
    }

    /// <summary>Cars ahead of the player 4 s after the first checkpoint, with that many cars added there.</summary>
    static int TrafficAfterTheFirstCheckpoint(int increment)
    {
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnPlay");
        Until(eGameState.play);
        // The private increment field is set by reflection after the run has started, so it
        // applies from the first checkpoint.
        GameStart.Set(Game, "_checkpointIACarsIncrement", increment);
        Play.Then("wait 16");
        Assert.Equal(1, ScoresManager.Instance.Checkpoints);
        float z = Game.getPlayerBike().transform.position.z;
        // Only cars with a z greater than the player's count as traffic ahead.
        return Object.FindObjectsOfType<IACarController>().Count(c => c.transform.position.z > z);
    }

    [Fact]
    public void ACheckpointAddsItsIncrementOfCarsToTheTrafficAhead()
    {
        // Two separate runs. The assert expects them to differ only by the increment, so the rest
        // of the traffic must come out the same in both runs.
        Assert.Equal(TrafficAfterTheFirstCheckpoint(0) + 2, TrafficAfterTheFirstCheckpoint(2));
    }

    [Fact]
    public void AHitBelowTheMinimumVelocityDoesNothing()
    {
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnPlay");
        Until(eGameState.play);
        // A collision right at the start, when the bike is slow, must not mark it collided or
        // leave the play state.
        Play.Then("collide CarController IACarController", "wait 4");
        Assert.False(Game.getPlayerBike().GetComponent<CarController>().Collided);
        Assert.Equal(eGameState.play, Game.getGameState());
    }

    [Fact]
    public void TheDemoEndsWhenTimeRunsOut()
    {
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnPlay");
        Until(eGameState.play);
        // At 170 s the demo is still in play. Within another 20 s its time runs out, the game
        // returns to moto selection, and Game becomes null.
        Play.Then("wait 170");
        Assert.Equal(eGameState.play, Game.getGameState());
        Assert.Contains("[UiMotoSelection]", Play.Then("wait 20", "show"));
        Assert.Null(Game);
    }

    [Fact]
    public void TwoWayTrafficHasOncomingLanesAndOneWayNone()
    {
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnPlay");
        Until(eGameState.play);
        // One-way traffic has no car at negative x. After the demo, the panel's endless toggle
        // switches to two way, which puts cars at x below 0 that move toward negative z.
        Assert.DoesNotContain(Object.FindObjectsOfType<IACarController>(), c => c.transform.position.x < 0f);

        AfterDemo("click UiMenuMap_Panel_Configurations OnEndlesstNext", "click UiMenuMap OnPlay");
        Until(eGameState.play);
        Assert.Contains(Object.FindObjectsOfType<IACarController>(), c => c.transform.position.x < 0f && c.GetComponent<Rigidbody>().velocity.z < 0f);
    }
}
