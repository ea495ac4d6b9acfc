// Stand-in for the BxLib ads and remote-config wrapper: interstitials, rewarded ads and remote values.
using System;

public class BxWrapper
{
    public static BxWrapper Instance { get { throw new System.NotImplementedException(); } }

    public void Init()
    {
    }

    public void OnLoaded(Action onAdClosed)
    {
    }

    public void OnLose(Action onContinue)
    {
    }

    public string GetStringProperty(string key, string defaultValue)
    {
        throw new System.NotImplementedException();
    }

    public int GetIntProperty(string key, int defaultValue)
    {
        throw new System.NotImplementedException();
    }

    public bool IsRewardedAdAvailableToShow()
    {
        throw new System.NotImplementedException();
    }

    public void ShowRewardedAd(string placement, Action<bool> onClosed)
    {
    }
}
