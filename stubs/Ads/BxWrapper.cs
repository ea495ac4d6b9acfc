// Stand-in for the BxLib ads and remote-config wrapper: interstitials close at once, rewarded ads are watched, remote values are the defaults; a test may set a value or a failed rewarded ad.
using System;
using System.Collections.Generic;
using UnityEngine;

public class BxWrapper
{
    public static BxWrapper Instance { get; } = new BxWrapper();

    /// <summary>Remote int values a test sets; any other key answers its default.</summary>
    public readonly Dictionary<string, int> IntProperties = new Dictionary<string, int>();

    /// <summary>Set by a test to make the rewarded ad fail.</summary>
    public bool RewardedAdFails;

    public void Init()
    {
    }

    public void OnLoaded(Action onAdClosed)
    {
        Debug.Log("Interstitial shown");
        onAdClosed();
    }

    public void OnLose(Action onContinue)
    {
        Debug.Log("Interstitial shown");
        onContinue();
    }

    public string GetStringProperty(string key, string defaultValue)
    {
        return defaultValue;
    }

    public int GetIntProperty(string key, int defaultValue)
    {
        return IntProperties.TryGetValue(key, out int value) ? value : defaultValue;
    }

    public bool IsRewardedAdAvailableToShow()
    {
        return true;
    }

    public void ShowRewardedAd(string placement, Action<bool> onClosed)
    {
        Debug.Log((RewardedAdFails ? "Rewarded ad failed: " : "Rewarded ad shown: ") + placement);
        onClosed(!RewardedAdFails);
    }
}
