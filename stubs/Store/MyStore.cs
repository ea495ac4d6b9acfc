// Stand-in for the in-app store (billing): products, purchases and the coin balance.
public class MyStore
{
    public static MyStore Instance { get { throw new System.NotImplementedException(); } }

    public StoreProduct FindProduct(eStoreId id)
    {
        throw new System.NotImplementedException();
    }

    public bool GetAnyBikeBought()
    {
        throw new System.NotImplementedException();
    }

    public void GiveCoins(int amount, eCurrency currency = eCurrency.coin1)
    {
    }

    public void Buy(eStoreId id, System.Action<bool> callback)
    {
    }
}
