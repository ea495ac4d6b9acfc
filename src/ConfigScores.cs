using UnityEngine;

/// <summary>
/// The high score, and scores sent to the leaderboard.
/// </summary>
public class ConfigScores
{
    public void reportScore(int score)
    {
        GooglePlayServicesHandler.Instance.ReportScore(score);
    }

    public int getHighScore()
    {
        return PlayerPrefs.GetInt("high_score", 0);
    }

    public void setHighScore(int score)
    {
        PlayerPrefs.SetInt("high_score", score);
    }
}
