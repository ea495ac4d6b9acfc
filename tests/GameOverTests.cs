/*
 * Checks the game-over screen of an endless run: the coin payout, the double-reward ad, a bought
 * coin multiplier, and the restart flow with its rating and store offers. EndlessGameOver crashes
 * the demo run, can mark a store item bought, and then plays one run to its end. After each
 * restart the tests replay Crash to end the next run. Shown reads a private GameObject field of
 * UiGameOver by reflection and reports whether it is active.
 */
using UnityEngine;
using Xunit;

public class GameOverTests
{
    const string Map = "click GuiManager ChangeGui UiMenuMap";
    /// <summary>
    /// Waits into the run, crashes, waits 3 s, then forces the end state.
    /// </summary>
    static readonly string[] Crash = { "wait 6", "collide CarController IACarController", "wait 3", "click Game setGameState end" };

    /// <summary>The demo, then an endless run to its game-over screen.</summary>
    static string EndlessGameOver(eStoreId? bought = null)
    {
        Play.Run("wait 5", Map, "wait 1", "click UiMenuMap OnPlay", "wait 4", "collide CarController IACarController", "wait 4", Map, "wait 1");
        // The purchase is marked after the demo and before the paid run, so it applies to that
        // run's payout.
        if (bought != null) MyStore.Instance.SetBoughtForTest(bought.Value);
        // Joins the output of all three steps so the returned text holds the Store payout line
        // printed when the run ends.
        return Play.Then("click UiMenuMap OnPlay") + Play.Then(Crash) + Play.Then("wait 3");
    }

    static bool Shown(string field)
    {
        return ((GameObject)GameStart.Get(Object.FindObjectOfType<UnityEngine.UI.Extensions.UiGameOver>(), field)).activeSelf;
    }

    [Fact]
    public void TheEndlessResultsPayAndTheDoubleRewardAddsTheCoinsOnce()
    {
        string end = EndlessGameOver();
        // Takes the stored balance as this run's payout. The next assert holds only if the balance
        // was zero before the payout.
        int coins = PlayerPrefs.GetInt("coins", 0);
        Assert.Contains("Store: +" + coins + " coins", end);
        string screen = Play.Then("show");
        Assert.Contains("LabelMoney: " + coins, screen);
        Assert.Contains("InfoLabelWeather: Clear Day", screen);
        Assert.Contains("LabelGameOver: Game over", screen);
        Assert.True(Shown("_btnDoubleReward"));

        Assert.Contains("Rewarded ad shown: DoubleReward", Play.Then("click UiGameOver goDoubleReward"));
        // The ad adds the payout once, so a balance of 40 becomes 80, and the button hides so it
        // cannot be claimed again.
        Assert.Equal(2 * coins, PlayerPrefs.GetInt("coins", 0));
        Assert.False(Shown("_btnDoubleReward"));
        Assert.Contains("LabelMoney: " + 2 * coins, Play.Then("wait 3", "show"));
    }

    [Fact]
    public void ABoughtCoinMultiplierDoublesTheCoinsGivenAndCounted()
    {
        string end = EndlessGameOver(eStoreId.MultiplicadorCoins);
        // Coins.Total counts the coins collected. With the multiplier bought, the payout is twice
        // that, and its offer button stays hidden.
        int coins = ScoresManager.Instance.Coins.Total;
        Assert.True(coins > 0);
        Assert.Contains("Store: +" + 2 * coins + " coins", end);
        Assert.False(Shown("_btnMultiplicadorCoins"));
        Assert.Contains("LabelMoney: " + 2 * coins, Play.Then("wait 3", "show"));
    }

    [Fact]
    public void RestartAsksForARatingOfferIsUnpaidAndTheMenuStillWorks()
    {
        EndlessGameOver();
        Assert.Contains("Interstitial shown", Play.Then("click UiGameOver goRestart"));
        Play.Then(Crash);
        // At 2.5 s after the second crash the footer is still hidden. By 4.5 s the rating screen
        // and the footer with the multiplier offer appear.
        Play.Then("wait 2.5");
        Assert.False(Shown("_footerButtons"));
        Assert.Contains("[UiRate]", Play.Then("wait 2", "show"));
        Assert.True(Shown("_footerButtons") && Shown("_btnMultiplicadorCoins"));

        int coins = PlayerPrefs.GetInt("coins", 0);
        Play.Then("click UiGameOver goMultiplicadorCoins", "wait 0.1");
        // The purchase fails, and the check below shows it leaves the coin balance unchanged.
        Assert.Contains("purchase of MultiplicadorCoins failed", Play.Then("click UiPushIap Buy", "wait 0.1"));
        Assert.Equal(coins, PlayerPrefs.GetInt("coins", 0));
        // The map's Play made it the menu's first screen.
        Assert.Contains("[UiMenuMap]", Play.Then("click UiGameOver goMainMenu", "wait 3", "show"));
    }

    [Fact]
    public void TheThirdGameOverPushesTheStarterPack()
    {
        EndlessGameOver();
        Play.Then("click UiGameOver goRestart");
        Play.Then(Crash);
        Play.Then("wait 3", "click UiGameOver goRestart");
        Play.Then(Crash);
        // After the third game over, the starter pack offer appears by 4.1 s and the rating screen
        // does not.
        string pushed = Play.Then("wait 4.1", "show");
        Assert.Contains("[UiPushIap]", pushed);
        Assert.Contains("_pack: StarterPack1", pushed);
        Assert.DoesNotContain("[UiRate]", pushed);
    }
}
