/*
 * Hides its object at Start unless a first-play mode is active, so the object is visible only
 * while that mode restricts choices. ShowModesLockedPopup builds the same unlock notice as the one
 * in UiMenuMap, but it has no story case and names both endless directions with the plain endless
 * text.
 */
using UnityEngine;
public class UiMenumap_blockmodes : MonoBehaviour {
    /// <summary>
    /// Read only in Start, so the popup uses the first-play mode as it was when this object
    /// started.
    /// </summary>
    SGameMode _FirstActiveMode;
    // Use this for initialization
    void Start () {
        _FirstActiveMode = Configuration.Instance.GameMode.GetFirstPlayMode();
        gameObject.SetActive(_FirstActiveMode.Active);
    }
    public void ShowModesLockedPopup()
    {
        string _unlockdesc = Language.LanguageSettings.GetString("txtPlayMode");
        if (_FirstActiveMode.Quickmatch)
        {
            _unlockdesc = string.Format(_unlockdesc, Language.LanguageSettings.GetString("txtQuickmatch").ToLower());
        }
        if (_FirstActiveMode.Training)
        {
            _unlockdesc = string.Format(_unlockdesc, Language.LanguageSettings.GetString("txtTraining").ToLower());
        }
        if (_FirstActiveMode.EndlessTwoWay)
        {
            _unlockdesc = string.Format(_unlockdesc, Language.LanguageSettings.GetString("txtEndless").ToLower());
        }
        if (_FirstActiveMode.EndlessOneWay)
        {
            _unlockdesc = string.Format(_unlockdesc, Language.LanguageSettings.GetString("txtEndless").ToLower());
        }
        GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().SetProperties(ePopUpType.Notification, Language.LanguageSettings.GetString("txtToUnlockTitle"), Language.LanguageSettings.GetString("txtToUnlockDesc") + "\n -" + _unlockdesc, null);
    }
}
