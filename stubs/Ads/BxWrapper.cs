// Stand-in for the BxLib ads and remote-config wrapper: interstitials close at once, rewarded ads are watched, remote values are the defaults.
using System;
using UnityEngine;

public class BxWrapper
{
    public static BxWrapper Instance { get; } = new BxWrapper();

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
        return defaultValue;
    }

    public bool IsRewardedAdAvailableToShow()
    {
        return true;
    }

    public void ShowRewardedAd(string placement, Action<bool> onClosed)
    {
        Debug.Log("Rewarded ad shown: " + placement);
        onClosed(true);
    }
}
