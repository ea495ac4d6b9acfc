/*
 * Collects small checks: the map's rewarded video, music muting and pausing, the loading text
 * waiting for strings, and particles during a pause. Each test changes shared singleton flags and
 * restores them in finally, so later tests start from the defaults.
 */
using UnityEngine;
using Xunit;

public class SmallJobsTests
{
    const string Run = "click UiModeSelection goPlay";

    [Fact]
    public void TheMapVideoGivesItsCoinsOnceOrAnErrorWhenTheAdFails()
    {
        // The remote integer property turns on the map's reward button, and it is cleared in
        // finally.
        BxWrapper.Instance.IntProperties["button_reward_menu"] = 1;
        try
        {
            Play.Run("wait 5");
            // Finishing the tutorial is required for the map to show the reward button.
            PlayerPrefs.SetInt("tutorial_state", (int)Configuration.eTutorialState.finished);
            Assert.Contains("_buttonVideoReward/_quantity: 150", Play.Then("click GuiManager ChangeGui UiMenuMap", "wait 1", "show"));
            string watched = Play.Then("click UiMenuMap WatchVideo", "show");
            // Starting from a balance of 0, the video pays 150 once and removes its button.
            Assert.Contains("Store: +150 coins (balance 150)", watched);
            Assert.Contains("_description: You got your coins!", watched);
            Assert.DoesNotContain("_buttonVideoReward", watched);

            BxWrapper.Instance.RewardedAdFails = true;
            // With the ad failing, the map shows an error and no Store payout line.
            string failed = Play.Then("click UIGenericPopUp OnOk", "click UiMenuMap WatchVideo", "show");
            Assert.Contains("_description: The video could not be shown.", failed);
            Assert.DoesNotContain("Store:", failed);
        }
        finally
        {
            BxWrapper.Instance.IntProperties.Clear();
            BxWrapper.Instance.RewardedAdFails = false;
        }
    }

    [Fact]
    public void MusicIsMutedByItsOptionAndARunPausesAndResumesItsClip()
    {
        Play.Run();
        // With the music option at 0 the menu music still plays, but at volume 0.
        PlayerPrefs.SetInt("music", 0);
        Assert.Contains("Music plays MenuMusic", Play.Then("wait 5"));
        AudioSource music = Main.Instance.GetComponent<AudioSource>();
        Assert.Equal(0f, music.volume);

        // The in-game clip is one of two.
        Assert.Matches("Music plays IngameMusic[12]", Play.Then("click GuiManager ChangeGui UiModeSelection", "wait 1", Run, "wait 8"));
        Assert.True(music.isPlaying);
        // Pausing stops the same AudioSource, and returning to the play state resumes it.
        Play.Then("pause true");
        Assert.False(music.isPlaying);
        Play.Then("click Game setGameState play");
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void TheLoadingTextAndTipsWaitForTheStrings()
    {
        Play.Run("wait 5");
        // While the strings are not initialized, the loading screen shows nothing. Once they are,
        // its text and tips appear within 0.04 s.
        Language.LanguageSettings.initialized = false;
        try
        {
            Assert.DoesNotContain("UiLoading/", Play.Then("click GuiManager AddGui UiLoading", "click UILoading SetTips", "wait 1", "show"));
            Language.LanguageSettings.initialized = true;
            string shown = Play.Then("wait 0.04", "show");
            Assert.Contains("UiLoading/loadingText: Loading...", shown);
            Assert.Contains("UiLoading/_tips: ", shown);
        }
        finally
        {
            Language.LanguageSettings.initialized = true;
        }
    }

    [Fact]
    public void ParticlesMoveByRealTimeWhileTheGameIsPaused()
    {
        Play.Run("wait 5", "click GuiManager ChangeGui UiModeSelection", "wait 1", Run, "wait 8", "pause true");
        ParticleSystem effect = Object.FindObjectOfType<ParticleSystem>();
        // With timeScale at 0, the effect still advances by the 1 s of real time, within two
        // decimals.
        float before = effect.time;
        Play.Then("wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(before + 1f, effect.time, 2);
    }
}
