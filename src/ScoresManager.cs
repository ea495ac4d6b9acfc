using UnityEngine;
using classnames.EventNames;

/// <summary>
/// Counts the run (distance, high-speed time, overtakes, wrong-way seconds, checkpoints, race win,
/// story reward) and turns it into score and coins. Endless runs pay for riding and weather; races
/// pay only the win. Reset at initIngame.
/// </summary>
public class ScoresManager
{
    private static ScoresManager _instance;

    private const float HighSpeedKmh = 150f;

    private int _checkpoints;
    private float _distance;
    private float _badDirectionSeconds;
    private float _highSpeedTime;
    private int _overtakes;
    private float _winRaceBase;
    private int _storyLevelReward;

    public static ScoresManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ScoresManager();
            }
            return _instance;
        }
    }

    private ScoresManager()
    {
        GameMessenger.AddListener(GameMessageType.initIngame, Reset);
        GameMessenger.AddListener(GameMessageType.checkpoint, onCheckpoint);
        GameMessenger.AddListener(GameMessageType.winrace, onWinRace);
        GameMessenger.AddListener(GameMessageType.finishStoryLevel, onFinishStoryLevel);
    }

    public ScoreValues Score { get { return Values(false); } }

    public ScoreValues Coins { get { return Values(true); } }

    public float BaseScoreWinRaceBasic { get { return 100f; } }

    public float BaseScoreWinRaceMedium { get { return 200f; } }

    public float BaseScoreWinRaceHard { get { return 300f; } }

    public float BaseScoreWinRaceExtreme { get { return 400f; } }

    public float CoeficienteScoreCoins { get { return 0.5f; } }

    public float MultiplicadorCoinsIAP
    {
        get { return MyStore.Instance.FindProduct(eStoreId.MultiplicadorCoins).IsBought() ? 2f : 1f; }
    }

    public int Checkpoints { get { return _checkpoints; } }

    /// <summary>Metres.</summary>
    public float Distance { get { return _distance; } }

    public float BadDirectionSeconds { get { return _badDirectionSeconds; } }

    public float HighSpeedTime { get { return _highSpeedTime; } }

    public int Overtakes { get { return _overtakes; } }

    /// <summary>
    /// The player's bike reports each frame of play: metres ridden, speed, whether it is in an
    /// oncoming lane, and the frame's seconds.
    /// </summary>
    internal void AddRide(float metres, float kmh, bool wrongWay, float seconds)
    {
        _distance += metres;
        if (kmh >= HighSpeedKmh)
        {
            _highSpeedTime += seconds;
        }
        if (wrongWay)
        {
            _badDirectionSeconds += seconds;
        }
    }

    internal void AddOvertake()
    {
        _overtakes++;
    }

    private void Reset()
    {
        _checkpoints = 0;
        _distance = 0f;
        _badDirectionSeconds = 0f;
        _highSpeedTime = 0f;
        _overtakes = 0;
        _winRaceBase = 0f;
        _storyLevelReward = 0;
    }

    private void onCheckpoint()
    {
        _checkpoints++;
    }

    /// <summary>
    /// The win pays the base for the AI level; the coins are that times CoeficienteScoreCoins, the
    /// rule the map's settings panel shows.
    /// </summary>
    private void onWinRace()
    {
        switch (Game.Instance._IARaceLevel)
        {
            case eIALevel.Easy:
                _winRaceBase = BaseScoreWinRaceBasic;
                break;
            case eIALevel.Normal:
                _winRaceBase = BaseScoreWinRaceMedium;
                break;
            case eIALevel.Hard:
                _winRaceBase = BaseScoreWinRaceHard;
                break;
            case eIALevel.Extreme:
                _winRaceBase = BaseScoreWinRaceExtreme;
                break;
        }
    }

    private void onFinishStoryLevel()
    {
        _storyLevelReward = Main.Instance.StoryMode.GetStoryLevel().Reward;
    }

    /// <summary>
    /// Score: 1 a metre, 10 a high-speed second, 50 an overtake, 20 a wrong-way second, 500 a
    /// checkpoint. Coins: 1 each 100 m, 1 a high-speed second, 5 an overtake, 2 a wrong-way
    /// second, 25 a checkpoint; weather other than cleared adds 10 coins (20 at night), ten times
    /// that in score.
    /// </summary>
    private ScoreValues Values(bool coins)
    {
        ScoreValues values = new ScoreValues();
        values.StoryLevelReward = _storyLevelReward;
        values.WinRace = Mathf.FloorToInt(_winRaceBase * (coins ? CoeficienteScoreCoins : 1f));

        if (Game.Instance.GameModeConfig.Game != eGameMode.Race)
        {
            values.Distance = Mathf.FloorToInt(_distance * (coins ? 0.01f : 1f));
            values.HighSpeedSeconds = Mathf.FloorToInt(_highSpeedTime * (coins ? 1f : 10f));
            values.Overtakes = _overtakes * (coins ? 5 : 50);
            values.BadDirectionSeconds = Mathf.FloorToInt(_badDirectionSeconds * (coins ? 2f : 20f));
            values.Checkpoints = _checkpoints * (coins ? 25 : 500);
            if (WeatherController.Instance.GetWeather() != eWeather.cleared)
            {
                values.Weather = (Game.Instance.NightMode ? 20 : 10) * (coins ? 1 : 10);
            }
        }
        return values;
    }
}
