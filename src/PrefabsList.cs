using System;
using UnityEngine;

public class PrefabsList
{
    public static PrefabsList Instance { get { throw new System.NotImplementedException(); } }

    public void LoadAssets(Action onLoaded)
    {
    }

    public GameObject getBike(eBike bike)
    {
        throw new System.NotImplementedException();
    }
}
