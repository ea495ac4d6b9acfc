/*
 * Checks the map's configuration panel: the difficulty, weather, day or night, and endless
 * direction choices are stored, shown again when the map reopens, and applied to the next run.
 * Both difficulty and weather are cycled in each direction. Shown reads a private panel GameObject
 * by reflection and reports whether it is active.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunSettingsTests
{
    const string Panel = "click UiMenuMap_Panel_Configurations ";

    static bool Shown(string field)
    {
        return ((GameObject)GameStart.Get(Object.FindObjectOfType<UiMenuMap_Panel_Configurations>(), field)).activeSelf;
    }

    [Fact]
    public void ChoicesAreSavedShownAgainAndPlayedByTheNextRun()
    {
        // The demo run plays the pending first mode; the direction is free after it.
        string shown = Play.Run("wait 5", "click GuiManager ChangeGui UiMenuMap", "wait 1", "click UiMenuMap OnPlay", "wait 4",
            "collide CarController IACarController", "wait 4", "click GuiManager ChangeGui UiMenuMap", "wait 1", Panel + "OnIALevelNext",
            Panel + "OnWeatherPrev", Panel + "OnDayNightNext", Panel + "OnEndlesstNext", "show");
        // The Normal difficulty shows a 100-coin win reward.
        Assert.Contains("_IaLevels_Coins: 100", shown);
        // After choosing two way the key holds 0. The default of 1 applies only when the key was
        // never written, which would make the assert fail.
        Assert.Equal(0, PlayerPrefs.GetInt("menumap_endless_twoway", 1));

        // Reopening the map shows the saved choices again.
        Assert.Contains("_textDesc: Two way", Play.Then("click GuiManager ChangeGui UiMenuMap", "wait 1", "show"));
        Assert.True(Shown("_IaLevels_Normal") && Shown("_weather_Snow") && Shown("_Night") && Shown("_EndlessType_TwoWay"));

        // The next run is played with those settings.
        Play.Then("click UiMenuMap OnPlay", "wait 3");
        Assert.Equal(eGameMode.TwoWay, Game.Instance.GameModeConfig.Game);
        Assert.Equal(eIALevel.Normal, Game.Instance._IARaceLevel);
        Assert.Equal(eWeather.snow, WeatherController.Instance.GetWeather());
        Assert.True(Game.Instance.NightMode);
    }

    [Fact]
    public void DifficultyAndWeatherCycleBothWaysWithTheWinCoins()
    {
        Play.Run("wait 5", "click GuiManager ChangeGui UiMenuMap", "wait 1");
        // Four Prev presses, reading the coin value after each. The first press goes to the
        // 200-coin level, then 150, 100 and 50, and the last one, 50, is Easy.
        string coins = string.Concat(Enumerable.Range(0, 4).Select(i =>
            Play.Then(Panel + "OnIALevelPrev", "show").Split('\n').First(l => l.Contains("_IaLevels_Coins")).Split(' ').Last()));
        // Carriage returns are stripped in case the output uses Windows line endings.
        Assert.Equal("200150100" + "50", coins.Replace("\r", ""));
        Assert.Equal(eIALevel.Easy, Configuration.Instance.GameMode.getIALevel());

        eWeather[] forward = Enumerable.Range(0, 4).Select(i => { Play.Then(Panel + "OnWeatherNext"); return Configuration.Instance.Weather.getWeather(); }).ToArray();
        // Next cycles fog, storm, snow, then back to cleared. Prev below walks the same cycle in
        // reverse.
        Assert.Equal(new[] { eWeather.fog, eWeather.storm, eWeather.snow, eWeather.cleared }, forward);
        eWeather[] back = Enumerable.Range(0, 4).Select(i => { Play.Then(Panel + "OnWeatherPrev"); return Configuration.Instance.Weather.getWeather(); }).ToArray();
        Assert.Equal(new[] { eWeather.snow, eWeather.storm, eWeather.fog, eWeather.cleared }, back);
    }
}
