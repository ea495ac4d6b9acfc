/*
 * Shows the multiplayer panel with a marker for whether Quickmatch is the chosen race mode, and
 * lets the player pick Quickmatch, which is saved to both Configuration and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiMenuMap_Panel_Multiplayer : MonoBehaviour {

    [SerializeField] private GameObject _imgQuickmatchSelected;

    /// <summary>
    /// First play mode, read once in Start; while it is active, SelectQuickmatch ignores presses.
    /// </summary>
    private SGameMode _FirstActiveMode;

    // Use this for initialization
    void Start () {
        _FirstActiveMode = Configuration.Instance.GameMode.GetFirstPlayMode();
    }

    // Update is called once per frame
    void Update () {
    }

    public void Show(){
        this.gameObject.SetActive(true);

        SGameMode GM = Configuration.Instance.GameMode.GetGameMode();

        _imgQuickmatchSelected.SetActive(GM.Race == eRaceMode.Quickmatch);
    }

    private void selectMode(eRaceMode racemode) {
        // Stores 0 under this key for Quickmatch and 1 for any other race mode.
        PlayerPrefs.SetInt("menumap_multiplayer_quickmatch",racemode == eRaceMode.Quickmatch ? 0 : 1);

        Configuration.Instance.GameMode.setRaceMode(racemode);

        _imgQuickmatchSelected.SetActive(racemode == eRaceMode.Quickmatch);
    }

    public void SelectQuickmatch() {
        if (!_FirstActiveMode.Active) {
            JPAnalyticsController.Instance.ButtonPress("SelectQuickmatch");

            selectMode(eRaceMode.Quickmatch);
        }
    }

}
