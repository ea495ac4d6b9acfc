/*
 * Checks the leaderboard screen after reported runs and when sign-in fails, using the scripted
 * command output. Scores are parsed from the "score N reported" lines, and the board's rows are
 * compared with them in order.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LeaderboardTests
{
    const string Open = "click GuiManager ChangeGui UiLeaderboard";

    [Fact]
    public void TwoReportedRunsAreRankedBestFirstAndEscapeGoesToPlay()
    {
        // The demo crash, then two runs that are each ended, so each end reports one score.
        string runs = Play.Run("wait 5", "click GuiManager ChangeGui UiModeSelection", "wait 1", "click UiModeSelection goPlay", "wait 8",
            "collide CarController IACarController", "wait 4", "click GuiManager ChangeGui UiModeSelection", "wait 1", "click UiModeSelection goPlay",
            "wait 10", "click Game setGameState end", "wait 3", "click UiGameOver goRestart", "wait 14", "click Game setGameState end", "wait 3",
            "click UiGameOver goMainMenu", "wait 5");
        // Sorting in descending order makes scores[0] the best run.
        int[] scores = Regex.Matches(runs, @"score (\d+) reported").Select(m => int.Parse(m.Groups[1].Value)).OrderDescending().ToArray();
        string board = Play.Then(Open, "wait 1", "show");
        Assert.Contains("Google Play: signed in", board);
        // Rows must sit under _body, never directly under the screen root.
        Assert.DoesNotContain("UiLeaderboard/_lbItem/", board);
        // Keeps only the last path segment of each row line, for example "_rank: 1".
        string[] rows = board.Split('\n').Where(l => l.Contains("/_body/_lbItem/")).Select(l => l.Substring(l.LastIndexOf('/') + 1).Trim()).ToArray();
        // Points use the n0 format of the current culture, so 12345 shows with a group separator,
        // for example "12,345".
        Assert.Equal(new[] { "_firstMark: best", "_rank: 1", "_name: Player", "_points: " + scores[0].ToString("n0"),
            "_rank: 2", "_name: Player", "_points: " + scores[1].ToString("n0") }, rows);

        Assert.EndsWith("[UiPlay]", Play.Then("key Escape", "wait 0.1", "show").Trim());
        // Escape goes to the play screen and moves the garage background to x -10.
        Assert.Equal(-10f, Object.FindObjectOfType<GarageBackground>().transform.localPosition.x);
    }

    [Fact]
    public void AFailedSignInSaysNotSignedInAndOkGoesToPlay()
    {
        // Reset in finally so later tests sign in normally.
        GooglePlayServicesHandler.Instance.SignInFails = true;
        try
        {
            Assert.Contains("_description: You are not signed in.", Play.Run("wait 5", Open, "wait 1", "show"));
            // Escape does not leave the leaderboard while the error popup is up. Only its OK
            // button moves on to the play screen.
            Assert.Contains("[UiLeaderboard]", Play.Then("key Escape", "show"));
            Assert.EndsWith("[UiPlay]", Play.Then("click UIGenericPopUp OnOk", "wait 0.1", "show").Trim());
        }
        finally
        {
            GooglePlayServicesHandler.Instance.SignInFails = false;
        }
    }
}
