// Stand-in for the publisher's analytics SDK: level and button events.
public class JPAnalyticsController
{
    public static JPAnalyticsController Instance { get { throw new System.NotImplementedException(); } }

    public void Init()
    {
    }

    public void LevelStart(string level)
    {
    }

    public void LevelComplete(string level)
    {
    }

    public void LevelDie(string level)
    {
    }

    public void ButtonPress(string button)
    {
    }
}
