// Stand-in for the publisher's analytics SDK: logs level and button events, one line each.
using UnityEngine;

public class JPAnalyticsController
{
    public static JPAnalyticsController Instance { get; } = new JPAnalyticsController();

    public void Init()
    {
    }

    public void LevelStart(string level)
    {
        Debug.Log("Analytics: LevelStart " + level);
    }

    public void LevelComplete(string level)
    {
        Debug.Log("Analytics: LevelComplete " + level);
    }

    public void LevelDie(string level)
    {
        Debug.Log("Analytics: LevelDie " + level);
    }

    public void ButtonPress(string button)
    {
        Debug.Log("Analytics: ButtonPress " + button);
    }
}
