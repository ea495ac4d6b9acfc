// Stand-in for the challenges web service client: answers that the connection is available, unless set offline.
using System;
using UnityEngine;

public class ChallengesWebService : MonoBehaviour
{
    /// <summary>Set by a test to answer that there is no connection.</summary>
    public bool Offline;

    public void GetInternetConnectionAvailable(Action<bool> callback)
    {
        callback(!Offline);
    }
}
