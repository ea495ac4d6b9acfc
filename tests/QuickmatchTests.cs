/*
 * Checks quickmatch races against ghosts: the result table, the best time kept across races, and
 * the player's highlight. Quickmatch plays and crashes the demo, then starts a multiplayer race
 * from the map. Row reads one field of one table position from the shown text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class QuickmatchTests
{
    const string OpenMap = "click GuiManager ChangeGui UiMenuMap";

    /// <summary>Past the first play mode, a quickmatch from the map: searching, then the race.</summary>
    static string Quickmatch()
    {
        Play.Run("wait 5", OpenMap, "wait 1", "click UiMenuMap OnPlay", "wait 4", "collide CarController IACarController", "wait 4", OpenMap, "wait 1");
        return Play.Then("click UiMenuMap OnMultiplayerSelected", "click UiMenuMap OnPlay", "wait 2", "show");
    }

    static string Row(string screen, int position, string field)
    {
        string key = "Position" + position + "/" + field + ": ";
        // Returns null when no line matches. SingleOrDefault throws if more than one line matches.
        return screen.Split('\n').Where(l => l.Contains(key)).Select(l => l.Substring(l.IndexOf(key) + key.Length).Trim()).SingleOrDefault();
    }

    [Fact]
    public void AWonQuickmatchShowsTimesAndPositionsAndKeepsTheBestTime()
    {
        Assert.Contains("Searching players", Quickmatch());
        // At 73 s the player has won in 55.87 s. Only the first row is filled because the ghosts
        // are still racing.
        string end = Play.Then("wait 73", "show");
        Assert.Contains("LabelGameOver: Position #1", end);
        Assert.Contains("txtTimeValue: 55.87s", end);
        Assert.Contains("txtBestTimeValue: 55.87s", end);
        Assert.Equal("Player", Row(end, 1, "_name"));
        Assert.Null(Row(end, 2, "_name"));

        // The ghosts finish later, each in its row, the earlier time first; only the player's row glows.
        string table = Play.Then("wait 30", "show");
        // Each time reads like "58.12s". The suffix is trimmed before parsing, and the times must
        // already be in ascending order.
        float[] times = Enumerable.Range(1, 4).Select(i => float.Parse(Row(table, i, "_time").TrimEnd('s'))).ToArray();
        Assert.Equal(times.OrderBy(t => t), times);
        // Rows 2 to 4 must hold the three ghosts' names.
        Assert.Equal(3, Main.Instance.GhostBikeManager.GetGhostBikes().Select(g => g.PlayerName).Intersect(Enumerable.Range(2, 3).Select(i => Row(table, i, "_name"))).Count());
        string glow = Assert.Single(Host.ActiveObjects().Where(go => go.name == "_playerGlow").Select(Host.PathOf));
        Assert.Contains("Position1", glow);
    }

    [Fact]
    public void ARestartedRaceLostByACrashRanksTheFinishedGhostsFirstAndKeepsTheBestTime()
    {
        Quickmatch();
        // Restart goes through the player search again.
        Assert.Contains("Searching players", Play.Then("wait 73", "click UiGameOver goRestart", "wait 2", "show"));

        // The crash at 18 s loses the race. After 90 s the ghosts have finished, the time shows
        // "----", and the best time from the earlier race is kept.
        string end = Play.Then("wait 18", "collide CarController IACarController", "wait 90", "show");
        Assert.Contains("txtTimeValue: ----", end);
        Assert.Contains("txtBestTimeValue: 55.87s", end);
        Assert.DoesNotContain("_name: Player", end);
        Assert.All(Enumerable.Range(1, 3), i => Assert.Contains(Row(end, i, "_name"), Main.Instance.GhostBikeManager.GetGhostBikes().Select(g => g.PlayerName)));
        Assert.DoesNotContain(Host.ActiveObjects(), go => go.name == "_playerGlow");
    }
}
