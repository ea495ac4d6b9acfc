/*
 * Gives one lazily created shared instance that owns the per-area settings objects and reads or
 * writes loose settings and counters directly in PlayerPrefs. Each getter returns its own default
 * when its key was never written. Pushiap is not held here; it forwards to PushiapManager's own
 * instance.
 */
using UnityEngine;

/// <summary>
/// The player's settings and counters; every value is kept in PlayerPrefs under its own key.
/// </summary>
public class Configuration
{
    public enum eTutorialState
    {
        None,
        finished
    }

    private static Configuration _instance;

    private readonly ConfigGameMode _gameMode = new ConfigGameMode();
    private readonly ConfigWeather _weather = new ConfigWeather();
    private readonly ConfigBike _bike = new ConfigBike();
    private readonly ConfigPushRate _pushRate = new ConfigPushRate();
    private readonly ConfigScores _scores = new ConfigScores();
    private readonly ConfigGps _gps = new ConfigGps();

    public static Configuration Instance
    {
        get
        {
            // Created on first access and reused after that, so every caller sees the same
            // settings objects.
            if (_instance == null)
                _instance = new Configuration();
            return _instance;
        }
    }

    public ConfigGameMode GameMode { get { return _gameMode; } }
    public ConfigWeather Weather { get { return _weather; } }
    public ConfigBike Bike { get { return _bike; } }
    public PushiapManager Pushiap { get { return PushiapManager.Instance; } }
    public ConfigPushRate PushRate { get { return _pushRate; } }
    public ConfigScores Scores { get { return _scores; } }
    public ConfigGps Gps { get { return _gps; } }

    /// <summary>
    /// A new session: the session count goes up and the per-session counters start again.
    /// </summary>
    public void AddSession()
    {
        // Reads, then writes: with 3 stored sessions this stores 4. Zeroing games_in_session here
        // is what makes that counter per session.
        PlayerPrefs.SetInt("sessions", GetSessions() + 1);
        PlayerPrefs.SetInt("games_in_session", 0);
    }

    public int GetSessions()
    {
        return PlayerPrefs.GetInt("sessions", 0);
    }

    /// <summary>
    /// Ads stay on until ad removal is bought.
    /// </summary>
    public void InitAdsEnabled()
    {
        // Stores 0 when RemoveAds is bought and 1 otherwise. The stored flag changes only when
        // this runs again.
        PlayerPrefs.SetInt("ads_enabled", MyStore.Instance.FindProduct(eStoreId.RemoveAds).IsBought() ? 0 : 1);
    }

    public eTutorialState GetTutorialState()
    {
        // An unwritten key gives None. A stored number outside the enum still casts without error.
        return (eTutorialState)PlayerPrefs.GetInt("tutorial_state", (int)eTutorialState.None);
    }

    public eDriver getDriverType()
    {
        return (eDriver)PlayerPrefs.GetInt("driver", 0);
    }

    public string GetPlayerName()
    {
        return PlayerPrefs.GetString("player_name", "Player");
    }

    public string GetCountry()
    {
        return PlayerPrefs.GetString("country", "US");
    }

    public bool getMusic()
    {
        // An unwritten key reads as on, and any stored value other than 1 reads as off.
        return PlayerPrefs.GetInt("music", 1) == 1;
    }

    public string GetUiSearchingPlayersName()
    {
        return PlayerPrefs.GetString("searching_players_gui", "UiSearchingPlayers");
    }
}
