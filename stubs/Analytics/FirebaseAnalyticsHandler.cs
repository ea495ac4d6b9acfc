// Stand-in for Firebase Analytics: logs each event as one line with its parameters.
using UnityEngine;

public class FirebaseAnalyticsHandler
{
    public void SendEvent(string eventName, params object[] nameValuePairs)
    {
        string line = "Firebase: " + eventName;
        for (int i = 0; i + 1 < nameValuePairs.Length; i += 2)
            line += " " + nameValuePairs[i] + "=" + nameValuePairs[i + 1];
        Debug.Log(line);
    }
}
