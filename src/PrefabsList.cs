/*
 * A lazily created shared instance that reads each bike prefab from Resources/Bikes by its eBike
 * name.
 */
using System;
using UnityEngine;

/// <summary>
/// The bike prefabs, loaded once at start-up.
/// </summary>
public class PrefabsList
{
    private static PrefabsList _instance;

    public static PrefabsList Instance
    {
        get
        {
            if (_instance == null)
                _instance = new PrefabsList();
            return _instance;
        }
    }

    public void LoadAssets(Action onLoaded)
    {
        // Loads each eBike value once and discards the result, then calls onLoaded synchronously.
        foreach (eBike bike in Enum.GetValues(typeof(eBike)))
            getBike(bike);
        onLoaded();
    }

    public GameObject getBike(eBike bike)
    {
        return Resources.Load<GameObject>("Bikes/" + bike);
    }
}
