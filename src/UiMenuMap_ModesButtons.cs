/*
 * Sets a mode button's look from its state: disabled shows only the inactive image, any other
 * state shows the active image, and selected also shows the selection overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class UiMenuMap_ModesButtons : MonoBehaviour
{
    [SerializeField] private GameObject _Selected;
    [SerializeField] private GameObject _Active;
    [SerializeField] private GameObject _Inactive;

    public void SetState(UiMenuMap_ModesButtonsManager.eButtonState state)
    {
        _Inactive.SetActive(state == UiMenuMap_ModesButtonsManager.eButtonState.disabled);
        _Active.SetActive(state != UiMenuMap_ModesButtonsManager.eButtonState.disabled);
        _Selected.SetActive(state == UiMenuMap_ModesButtonsManager.eButtonState.selected);
    }

}
