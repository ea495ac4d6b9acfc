using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A message over the screen; its OK button calls the callback, then closes it.
/// </summary>
public class UIGenericPopUp : MonoBehaviour
{
    [SerializeField] private Text _title;
    [SerializeField] private Text _description;
    [SerializeField] private GameObject _warningIcon;

    private Action<bool> _callback;

    public void SetProperties(ePopUpType type, string title, string description, Action<bool> callback = null)
    {
        _title.text = title;
        _description.text = description;
        _warningIcon.SetActive(type == ePopUpType.Warning);
        _callback = callback;
    }

    public void OnOk()
    {
        if (_callback != null)
            _callback(true);
        GuiManager.Instance.DestroyGui(gameObject);
    }
}
