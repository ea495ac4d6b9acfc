using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One story level, read from a line of the StoryLevels data file:
/// level|mode|distance|time|reward|opponents|category|weather|night|road. Its state lives in
/// PlayerPrefs (story_level_n): level 1 starts available, the others disabled.
/// </summary>
public class StoryModeLevel
{
    public StoryModeLevel(string line)
    {
        string[] values = line.Trim().Split('|');
        Level = int.Parse(values[0]);
        GameMode = (eGameMode)Enum.Parse(typeof(eGameMode), values[1]);
        Distance = int.Parse(values[2]);
        Time = float.Parse(values[3], CultureInfo.InvariantCulture);
        Reward = int.Parse(values[4]);
        RaceOpponentsCount = int.Parse(values[5]);
        RaceOpponentsCategory = (eBikeCategory)Enum.Parse(typeof(eBikeCategory), values[6]);
        Weather = (eWeather)Enum.Parse(typeof(eWeather), values[7]);
        Night = values[8] == "1";
        RoadType = (eRoadType)Enum.Parse(typeof(eRoadType), values[9]);
    }

    public int Level { get; private set; }

    public eStoryLevelState State
    {
        get { return (eStoryLevelState)PlayerPrefs.GetInt("story_level_" + Level, Level == 1 ? (int)eStoryLevelState.available : (int)eStoryLevelState.disabled); }
    }

    public eGameMode GameMode { get; private set; }

    /// <summary>Metres to the checkpoint (endless) or to the finish line (race).</summary>
    public int Distance { get; private set; }

    /// <summary>Seconds to reach the checkpoint (endless); the opponents' expected time (race).</summary>
    public float Time { get; private set; }

    public int Reward { get; private set; }
    public int RaceOpponentsCount { get; private set; }
    public eBikeCategory RaceOpponentsCategory { get; private set; }
    public eWeather Weather { get; private set; }
    public bool Night { get; private set; }
    public eRoadType RoadType { get; private set; }
}
