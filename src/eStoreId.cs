/// <summary>
/// Store packs; UiPushIap shows the name and buys by this id.
/// </summary>
public enum eStoreId
{
    RemoveAds,
    MultiplicadorCoins,
    StarterPack1,
    StarterPack2
}
