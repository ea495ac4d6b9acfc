// Stand-in for the Firebase SDK wrapper: ready at once, gives the analytics handler.
using System;

public class FirebaseManager
{
    public static FirebaseManager Instance { get; } = new FirebaseManager();
    public FirebaseAnalyticsHandler Analytics { get; } = new FirebaseAnalyticsHandler();

    public void Init(Action onReady)
    {
        onReady();
    }
}
