using UnityEngine;

/// <summary>
/// Which offer to push after a game and when; also Configuration.Pushiap. Its counters live in
/// PlayerPrefs, so every instance agrees.
/// </summary>
public class PushiapManager
{
    private static PushiapManager _instance;

    public static PushiapManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new PushiapManager();
            return _instance;
        }
    }

    /// <summary>
    /// The coins the map's rewarded video gives.
    /// </summary>
    public int GetRewardPack()
    {
        return BxWrapper.Instance.GetIntProperty("PackRewardedCoins", 150);
    }

    /// <summary>
    /// The starter pack offered: the first until it is bought, then the second.
    /// </summary>
    public void InitStarterPacks()
    {
        bool firstBought = MyStore.Instance.FindProduct(eStoreId.StarterPack1).IsBought();
        PlayerPrefs.SetInt("pushiap_starter_pack", (int)(firstBought ? eStoreId.StarterPack2 : eStoreId.StarterPack1));
    }

    public void AddReviveRewardedPlayedTimes()
    {
        PlayerPrefs.SetInt("pushiap_games", GamesPlayed() + 1);
    }

    private int GamesPlayed()
    {
        return PlayerPrefs.GetInt("pushiap_games", 0);
    }

    /// <summary>
    /// The double-reward offer from the second game on.
    /// </summary>
    public bool GetShowRewardedCoinsX2()
    {
        return GamesPlayed() >= 2;
    }

    /// <summary>
    /// The coin multiplier offer from the third game on.
    /// </summary>
    public bool GetShowMultiplicadorCoins()
    {
        return GamesPlayed() >= 3;
    }

    /// <summary>
    /// An offer every fourth game, while the pack to push is not bought.
    /// </summary>
    public bool GetShouldPushPack()
    {
        int games = GamesPlayed();
        return games > 0 && games % 4 == 0 && !MyStore.Instance.FindProduct(GetPackToPush()).IsBought();
    }

    /// <summary>
    /// The starter pack until it is bought, then the coin multiplier, then ad removal.
    /// </summary>
    public eStoreId GetPackToPush()
    {
        eStoreId starter = (eStoreId)PlayerPrefs.GetInt("pushiap_starter_pack", (int)eStoreId.StarterPack1);
        if (!MyStore.Instance.FindProduct(starter).IsBought())
            return starter;
        if (!MyStore.Instance.FindProduct(eStoreId.MultiplicadorCoins).IsBought())
            return eStoreId.MultiplicadorCoins;
        return eStoreId.RemoveAds;
    }
}
