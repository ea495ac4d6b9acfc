using UnityEngine;

/// <summary>
/// Weather and night kept apart for the player's choice, a story level and a ghost race. In random
/// mode a set draws the value and a weather read draws one; either is kept for the run.
/// </summary>
public class ConfigWeather
{
    public bool GetWeatherRandomMode()
    {
        return PlayerPrefs.GetInt("weather_random", 0) == 1;
    }

    private static string Key(string name, bool storyMode, bool raceGhost)
    {
        return (storyMode ? "story_" : raceGhost ? "ghost_" : "") + name;
    }

    public eWeather getWeather(bool storyMode = false, bool raceGhost = false, bool random = false)
    {
        if (random)
            setWeather(eWeather.cleared, storyMode, raceGhost, true);
        return (eWeather)PlayerPrefs.GetInt(Key("weather", storyMode, raceGhost), (int)eWeather.cleared);
    }

    public bool getNightMode(bool storyMode = false, bool raceGhost = false, bool random = false)
    {
        return PlayerPrefs.GetInt(Key("night", storyMode, raceGhost), 0) == 1;
    }

    public void setWeather(eWeather weather, bool storyMode = false, bool raceGhost = false, bool random = false)
    {
        if (random)
            weather = (eWeather)Random.Range(0, 4);
        PlayerPrefs.SetInt(Key("weather", storyMode, raceGhost), (int)weather);
    }

    public void setNightMode(bool night, bool storyMode = false, bool raceGhost = false, bool random = false)
    {
        if (random)
            night = Random.Range(0, 2) == 1;
        PlayerPrefs.SetInt(Key("night", storyMode, raceGhost), night ? 1 : 0);
    }
}
