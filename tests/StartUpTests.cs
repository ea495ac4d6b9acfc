/*
 * Checks start-up: every splash mode reaches the menu with its services started, Escape closes the
 * cross-promotion splash, the segment event is sent once, and a second Main removes itself. The
 * splash mode is shared singleton state, so each test that sets it restores None in finally.
 */
using BxLib.CrossPromotion;
using UnityEngine;
using Xunit;

public class StartUpTests
{
    [Theory]
    [InlineData(CrossPromotionManager.Modes.None)]
    [InlineData(CrossPromotionManager.Modes.Interstitial)]
    [InlineData(CrossPromotionManager.Modes.CrossPromotion)]
    [InlineData(CrossPromotionManager.Modes.BothAds)]
    public void EverySplashModeStartsTheServicesAndReachesTheMenu(CrossPromotionManager.Modes mode)
    {
        CrossPromotionManager.Instance.SplashMode = mode;
        try
        {
            string output = Play.Run("wait 5", "show");
            Assert.Contains("Google Play: initialized", output);
            Assert.Contains("Notifications: scheduler set up", output);
            // Start-up ends on the moto selection screen.
            Assert.EndsWith("[UiMotoSelection]", output.Trim());
        }
        finally
        {
            CrossPromotionManager.Instance.SplashMode = CrossPromotionManager.Modes.None;
        }
    }

    [Fact]
    public void EscapeClosesTheSplashWhileItIsUp()
    {
        CrossPromotionManager.Instance.SplashMode = CrossPromotionManager.Modes.CrossPromotion;
        try
        {
            // 0.04 s in, the cross-promotion splash is still up.
            Play.Run("wait 0.04");
            Assert.NotNull(Object.FindObjectOfType<GUI_SplashCrossPromotion>());
            Play.Then("key Escape");
            Assert.Null(Object.FindObjectOfType<GUI_SplashCrossPromotion>());
        }
        finally
        {
            CrossPromotionManager.Instance.SplashMode = CrossPromotionManager.Modes.None;
        }
    }

    [Fact]
    public void TheSegmentEventIsSentOnceWhileTheStoredIdStays()
    {
        // The first start sends the default segment event. A fresh InitGame sends nothing, because
        // the stored id is already set.
        Assert.Contains("Firebase: SegmentId_default", Play.Run("wait 5"));
        InitGame init = new GameObject("InitGame").AddComponent<InitGame>();
        Assert.DoesNotContain("SegmentId", Play.Capture(init.CheckSegmentID));
    }

    [Fact]
    public void APlayerMovedOutOfTheTestIsReportedOnceAsDefaultOld()
    {
        Play.Run();
        // Finishing the tutorial before start-up makes the start report the default_old segment.
        PlayerPrefs.SetInt("tutorial_state", (int)Configuration.eTutorialState.finished);
        Assert.Contains("Firebase: SegmentId_default_old", Play.Then("wait 5"));
        InitGame init = new GameObject("InitGame").AddComponent<InitGame>();
        Assert.DoesNotContain("SegmentId", Play.Capture(init.CheckSegmentID));
    }

    [Fact]
    public void ASecondMainDestroysItself()
    {
        Play.Run("wait 5");
        Main first = Main.Instance;
        // A second Main is added, and after 0.1 s only the first remains as the instance.
        new GameObject("Main").AddComponent<Main>();
        Play.Then("wait 0.1");
        Assert.Single(Object.FindObjectsOfType<Main>());
        Assert.Same(first, Main.Instance);
    }
}
