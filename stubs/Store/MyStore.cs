// Stand-in for the in-app store (billing): products are unpaid unless a test marks them bought, purchases fail, coins kept in PlayerPrefs.
using System;
using UnityEngine;

public class MyStore
{
    public static MyStore Instance { get; } = new MyStore();

    public StoreProduct FindProduct(eStoreId id)
    {
        return new StoreProduct(id);
    }

    public bool GetAnyBikeBought()
    {
        return false;
    }

    public void GiveCoins(int amount, eCurrency currency = eCurrency.coin1)
    {
        int balance = PlayerPrefs.GetInt("coins", 0) + amount;
        PlayerPrefs.SetInt("coins", balance);
        Debug.Log("Store: +" + amount + " coins (balance " + balance + ")");
    }

    public void Buy(eStoreId id, Action<bool> callback)
    {
        Debug.Log("Store: purchase of " + id + " failed");
        callback(false);
    }

    /// <summary>Marks a product bought, for a test.</summary>
    public void SetBoughtForTest(eStoreId id)
    {
        PlayerPrefs.SetInt("bought_" + id, 1);
    }
}
