/// <summary>
/// The one currency; MyStore.GiveCoins takes it, defaulting to coin1.
/// </summary>
public enum eCurrency
{
    coin1
}
