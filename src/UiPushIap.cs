using System;
using UnityEngine;

public class UiPushIap : MonoBehaviour
{
    public void SetPack(eStoreId pack, Action<bool> callback = null)
    {
    }
}
