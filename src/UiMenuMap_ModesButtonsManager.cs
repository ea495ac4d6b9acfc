/*
 * Drives the four mode buttons on the map menu as a group, setting each one's look through its
 * SetState call and firing a matching trigger on the panel's Animator. HideSelections and
 * DisableButtons put all four buttons into the same state. ShowSelection marks only the button for
 * the given mode and leaves the others as they are, so an earlier selection stays until one of the
 * reset methods runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiMenuMap_ModesButtonsManager : MonoBehaviour {

    /// <summary>
    /// Visual states passed to each button's SetState; HideSelections uses enabled to clear a
    /// selection.
    /// </summary>
    public enum eButtonState {
        enabled,
        disabled,
        selected
    }

    [SerializeField] private UiMenuMap_ModesButtons _ButtonEndless;

    [SerializeField] private UiMenuMap_ModesButtons _ButtonRaceIA;

    [SerializeField] private UiMenuMap_ModesButtons _ButtonMultiplayer;

    [SerializeField] private UiMenuMap_ModesButtons _ButtonStoryMode;

    /// <summary>
    /// ShowSelection sets one trigger on this Animator per mode, so each trigger name has to exist
    /// as a trigger parameter in its controller.
    /// </summary>
    [SerializeField] private Animator _Animator;

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }
    
    public void HideSelections()  {
        _ButtonEndless.SetState(eButtonState.enabled);
        _ButtonRaceIA.SetState(eButtonState.enabled);
        _ButtonMultiplayer.SetState(eButtonState.enabled);
        _ButtonStoryMode.SetState(eButtonState.enabled);
    }

    public void DisableButtons() {
        Debug.Log(" DisableButtons()");

        _ButtonEndless.SetState(eButtonState.disabled);
        _ButtonRaceIA.SetState(eButtonState.disabled);
        _ButtonMultiplayer.SetState(eButtonState.disabled);
        _ButtonStoryMode.SetState(eButtonState.disabled);
    }

    public void ShowSelection(UiMenuMap.eActiveMode mode){
        switch (mode) {
            case UiMenuMap.eActiveMode.endless:
                _ButtonEndless.SetState(eButtonState.selected);
                _Animator.SetTrigger("ENDLESS");
                break;
            case UiMenuMap.eActiveMode.raceia:
                _ButtonRaceIA.SetState(eButtonState.selected);
                _Animator.SetTrigger("RACEIA");
                break;
            case UiMenuMap.eActiveMode.multiplayer:
                _ButtonMultiplayer.SetState(eButtonState.selected);
                _Animator.SetTrigger("MULTIPLAYER");
                break;
            case UiMenuMap.eActiveMode.story:
                _ButtonStoryMode.SetState(eButtonState.selected);
                _Animator.SetTrigger("HISTORY");
                break;
            // The story level sub-mode reuses the story button but sets no animator trigger; a
            // mode not listed here changes nothing.
            case UiMenuMap.eActiveMode.storylevel:
                _ButtonStoryMode.SetState(eButtonState.selected);
                break;
        }
    }
}
