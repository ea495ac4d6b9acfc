using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An offer of one store pack; buying or closing answers the callback, then closes the offer.
/// </summary>
public class UiPushIap : MonoBehaviour
{
    [SerializeField] private Text _pack;

    private eStoreId _packId;
    private Action<bool> _callback;

    public void SetPack(eStoreId pack, Action<bool> callback = null)
    {
        _packId = pack;
        _callback = callback;
        _pack.text = pack.ToString();
    }

    public void Buy()
    {
        MyStore.Instance.Buy(_packId, Close);
    }

    public void Close()
    {
        Close(false);
    }

    private void Close(bool bought)
    {
        if (_callback != null)
            _callback(bought);
        GuiManager.Instance.DestroyGui(gameObject);
    }
}
