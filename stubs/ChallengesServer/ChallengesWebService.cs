// Stand-in for the challenges web service client: connection availability.
using System;
using UnityEngine;

public class ChallengesWebService : MonoBehaviour
{
    public void GetInternetConnectionAvailable(Action<bool> callback)
    {
    }
}
