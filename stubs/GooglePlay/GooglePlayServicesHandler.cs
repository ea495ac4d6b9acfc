// Stand-in for the Google Play Games Services wrapper: the local player signs in, reported scores are kept in memory.
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayServicesHandler
{
    public static GooglePlayServicesHandler Instance { get; } = new GooglePlayServicesHandler();
    public bool Logued { get; private set; }
    public GPGSAchievements Achievements { get; }
    public GPGSPlayerStats PlayerStats { get; } = new GPGSPlayerStats();

    /// <summary>Set by a test to make sign-in fail.</summary>
    public bool SignInFails;

    private readonly List<int> _scores = new List<int>();

    private GooglePlayServicesHandler()
    {
        Achievements = new GPGSAchievements(_scores);
    }

    /// <summary>A fresh start: not signed in, no score reported yet.</summary>
    public void Init()
    {
        Logued = false;
        _scores.Clear();
        Debug.Log("Google Play: initialized");
    }

    public void Login(LoginDelegate callback)
    {
        Logued = !SignInFails;
        Debug.Log(Logued ? "Google Play: signed in" : "Google Play: sign-in failed");
        callback(Logued);
    }

    public void ReportScore(int score)
    {
        _scores.Add(score);
        Debug.Log("Google Play: score " + score + " reported");
    }
}
