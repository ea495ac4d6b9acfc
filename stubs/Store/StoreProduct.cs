// Stand-in for a product of the in-app store (billing): bought only once a test marked it so.
using UnityEngine;

public class StoreProduct
{
    private readonly eStoreId _id;

    public StoreProduct(eStoreId id)
    {
        _id = id;
    }

    public bool IsBought()
    {
        return PlayerPrefs.GetInt("bought_" + _id, 0) == 1;
    }
}
