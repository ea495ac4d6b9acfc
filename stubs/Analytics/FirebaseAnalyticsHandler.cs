// Stand-in for Firebase Analytics: sends events with name/value parameters.
public class FirebaseAnalyticsHandler
{
    public void SendEvent(string eventName, params object[] nameValuePairs)
    {
    }
}
