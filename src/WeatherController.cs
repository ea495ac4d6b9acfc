using UnityEngine;
using classnames.EventNames;

/// <summary>
/// The weather of the run. At initIngame (Game has just chosen the weather) it reads the
/// configuration's setting for the same mode Game read; not in random mode, because Game's read
/// already drew the run's weather and kept it there. It keeps it for the whole run.
/// </summary>
public class WeatherController : MonoBehaviour
{
    private eWeather _weather;

    public static WeatherController Instance { get; private set; }

    void Awake()
    {
        Instance = this;
        GameMessenger.AddListener(GameMessageType.initIngame, onInitIngame);
    }

    void OnDestroy()
    {
        Instance = null;
        GameMessenger.RemoveListener(GameMessageType.initIngame, onInitIngame);
    }

    void onInitIngame()
    {
        SGameMode mode = Game.Instance.GameModeConfig;
        bool raceGhost = mode.Game == eGameMode.Race
                         && (mode.Race == eRaceMode.Quickmatch
                             || (mode.Race == eRaceMode.RaceFBChallenge && Main.Instance.GhostBikeManager.PlayChallenge));
        _weather = Configuration.Instance.Weather.getWeather(mode.StoryMode, raceGhost);
    }

    public eWeather GetWeather()
    {
        return _weather;
    }
}
