using UnityEngine;

/// <summary>
/// Asks for a rating from the second game on, once a session.
/// </summary>
public class ConfigPushRate
{
    public void addGamePlayed()
    {
        PlayerPrefs.SetInt("rate_games", PlayerPrefs.GetInt("rate_games", 0) + 1);
    }

    public bool getCanShowRate()
    {
        return PlayerPrefs.GetInt("rate_games", 0) >= 2 && PlayerPrefs.GetInt("rated_session", 0) != Configuration.Instance.GetSessions();
    }

    public void setRatedInSession(bool rated)
    {
        PlayerPrefs.SetInt("rated_session", rated ? Configuration.Instance.GetSessions() : 0);
    }
}
