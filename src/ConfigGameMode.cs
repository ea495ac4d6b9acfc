using UnityEngine;

/// <summary>
/// Game mode, race mode and story flag, the first play mode, the AI level and the play counters.
/// </summary>
public class ConfigGameMode
{
    public int GamesPlayedInSession
    {
        get { return PlayerPrefs.GetInt("games_in_session", 0); }
        set { PlayerPrefs.SetInt("games_in_session", value); }
    }

    public SGameMode GetGameMode()
    {
        return Mode((eGameMode)PlayerPrefs.GetInt("game_mode", (int)eGameMode.OneWay),
            (eRaceMode)PlayerPrefs.GetInt("race_mode", (int)eRaceMode.RaceIA),
            PlayerPrefs.GetInt("story_mode", 0) == 1, false);
    }

    /// <summary>
    /// The mode a new player must play first, endless one way; Active while it has not been played.
    /// </summary>
    public SGameMode GetFirstPlayMode()
    {
        return Mode(eGameMode.OneWay, eRaceMode.RaceIA, false, PlayerPrefs.GetInt("first_play_mode_played", 0) == 0);
    }

    private static SGameMode Mode(eGameMode game, eRaceMode race, bool story, bool active)
    {
        SGameMode mode = new SGameMode();
        mode.Game = game;
        mode.Race = race;
        mode.StoryMode = story;
        mode.Active = active;
        mode.Quickmatch = !story && game == eGameMode.Race && race == eRaceMode.Quickmatch;
        mode.Training = !story && game == eGameMode.Race && race == eRaceMode.RaceIA;
        mode.EndlessOneWay = !story && game == eGameMode.OneWay;
        mode.EndlessTwoWay = !story && game == eGameMode.TwoWay;
        return mode;
    }

    public void SetFirstPlayModePlayed()
    {
        PlayerPrefs.SetInt("first_play_mode_played", 1);
    }

    public void setGameMode(eGameMode mode)
    {
        PlayerPrefs.SetInt("game_mode", (int)mode);
    }

    public void setRaceMode(eRaceMode mode)
    {
        PlayerPrefs.SetInt("race_mode", (int)mode);
    }

    public void SetStoryMode(bool storyMode)
    {
        PlayerPrefs.SetInt("story_mode", storyMode ? 1 : 0);
    }

    public eIALevel getIALevel()
    {
        return (eIALevel)PlayerPrefs.GetInt("ia_level", (int)eIALevel.Easy);
    }

    public void setIALevel(eIALevel level)
    {
        PlayerPrefs.SetInt("ia_level", (int)level);
    }

    public bool GetDemoRaceFinished()
    {
        return PlayerPrefs.GetInt("demo_race_finished", 0) == 1;
    }

    public void SetDemoRaceFinished()
    {
        PlayerPrefs.SetInt("demo_race_finished", 1);
    }

    public void AddGamePlayed()
    {
        PlayerPrefs.SetInt("games_played", GetGamesPlayed() + 1);
    }

    public int GetGamesPlayed()
    {
        return PlayerPrefs.GetInt("games_played", 0);
    }

    public void AddQuickMatchPlayed()
    {
        PlayerPrefs.SetInt("quickmatches_played", PlayerPrefs.GetInt("quickmatches_played", 0) + 1);
    }

    public int GetQuickmatchOpponentNumber()
    {
        return PlayerPrefs.GetInt("quickmatch_opponents", 3);
    }

    public eBikeCategory GetQuickmatchLevel()
    {
        return (eBikeCategory)PlayerPrefs.GetInt("quickmatch_level", (int)eBikeCategory.initial);
    }

    public void SetQuickmatchLevel(eBikeCategory category)
    {
        PlayerPrefs.SetInt("quickmatch_level", (int)category);
    }
}
