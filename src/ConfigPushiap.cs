public class ConfigPushiap
{
    public void InitStarterPacks()
    {
    }

    public void AddReviveRewardedPlayedTimes()
    {
    }

    public bool GetShowRewardedCoinsX2()
    {
        throw new System.NotImplementedException();
    }

    public bool GetShowMultiplicadorCoins()
    {
        throw new System.NotImplementedException();
    }
}
