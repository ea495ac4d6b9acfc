using UnityEngine;

/// <summary>
/// A mode button on the mode screen; its selected look shows while it is chosen.
/// </summary>
public class ButtonModeSelection : MonoBehaviour
{
    [SerializeField] private GameObject _selected;

    public void selectButton(bool selected)
    {
        _selected.SetActive(selected);
    }
}
