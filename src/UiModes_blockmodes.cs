/*
 * Locks the mode buttons while a first play mode is active. Start reads that mode from
 * Configuration and hides the whole object if it is inactive. Otherwise it records which single
 * mode is allowed and activates the button for every other mode. ModesLockedPopup uses those flags
 * to name the allowed mode in an unlock notification.
 */
using UnityEngine;

public class UiModes_blockmodes : MonoBehaviour {

    [SerializeField] private GameObject _buttonCH;
    [SerializeField] private GameObject _buttonQM;
    [SerializeField] private GameObject _buttonT;
    [SerializeField] private GameObject _buttonOW;
    [SerializeField] private GameObject _buttonTW;

    private bool OnlyQuickmatch;
    private bool OnlyTraining;
    private bool OnlyOneWay;
    private bool OnlyTwoWay;

    // Use this for initialization
    void Start () {
        SGameMode GM = Configuration.Instance.GameMode.GetFirstPlayMode();

        if (GM.Active){
            this.gameObject.SetActive(true);

            // At most one of these four flags can be true because they test different mode
            // combinations; a Race with any other race mode leaves all four false.
            OnlyQuickmatch = (GM.Game == eGameMode.Race && GM.Race == eRaceMode.Quickmatch);
            OnlyTraining = (GM.Game == eGameMode.Race && GM.Race == eRaceMode.RaceIA);
            OnlyOneWay = (GM.Game == eGameMode.OneWay);
            OnlyTwoWay = (GM.Game == eGameMode.TwoWay);

            // The challenge button is activated whenever a first play mode is active, whichever
            // mode that is.
            _buttonCH.SetActive(true);
            _buttonQM.SetActive(!OnlyQuickmatch);
            _buttonT.SetActive(!OnlyTraining);
            _buttonOW.SetActive(!OnlyOneWay);
            _buttonTW.SetActive(!OnlyTwoWay);
        }
        else {
            this.gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ChallengeLockedPopup(){
    }
    public void ModesLockedPopup(){
        // The localized text is used as a format string whose placeholder is filled with the
        // allowed mode's name in lower case; when no flag is set, it is used unformatted.
        string modes = Language.LanguageSettings.GetString("txtPlayMode");

        if (OnlyQuickmatch)
            modes = string.Format(modes, Language.LanguageSettings.GetString("txtQuickmatch").ToLower());

        if (OnlyTraining)
            modes = string.Format(modes, Language.LanguageSettings.GetString("txtTraining").ToLower());

        if (OnlyTwoWay)
            modes = string.Format(modes, (Language.LanguageSettings.GetString("txtEndless") + " " + Language.LanguageSettings.GetString("txtTwoWay")).ToLower());

        if (OnlyOneWay)
            modes = string.Format(modes, (Language.LanguageSettings.GetString("txtEndless") + " " + Language.LanguageSettings.GetString("txtOneWay")).ToLower());

        // The notification puts the allowed mode on a new line after the unlock description, and
        // no callback is passed.
        GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().SetProperties(
            ePopUpType.Notification,
            Language.LanguageSettings.GetString("txtToUnlockTitle"),
            Language.LanguageSettings.GetString("txtToUnlockDesc") + "\n -" + modes,
            null);
    }
}
