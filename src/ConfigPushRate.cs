using UnityEngine;

/// <summary>
/// Asks for a rating every third game at most once a session.
/// </summary>
public class ConfigPushRate
{
    public void addGamePlayed()
    {
        PlayerPrefs.SetInt("rate_games", PlayerPrefs.GetInt("rate_games", 0) + 1);
    }

    public bool getCanShowRate()
    {
        int games = PlayerPrefs.GetInt("rate_games", 0);
        return games > 0 && games % 3 == 0 && PlayerPrefs.GetInt("rated_session", 0) != Configuration.Instance.GetSessions();
    }

    public void setRatedInSession(bool rated)
    {
        PlayerPrefs.SetInt("rated_session", rated ? Configuration.Instance.GetSessions() : 0);
    }
}
