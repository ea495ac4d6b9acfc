// Stand-in for the Firebase SDK wrapper: initialization and access to analytics.
using System;

public class FirebaseManager
{
    public static FirebaseManager Instance { get { throw new System.NotImplementedException(); } }
    public FirebaseAnalyticsHandler Analytics { get { throw new System.NotImplementedException(); } }

    public void Init(Action onReady)
    {
    }
}
