/*
 * Builds a leaderboard screen from Google Play Services results. Start requests the leaderboard at
 * once when the player is logged in; otherwise it logs in first and makes the request from the
 * login callback. A failed login shows an error popup whose callback returns to the UiPlay screen.
 * showLeaderboard clones a hidden template row once per entry under the body container. Escape or
 * goClose plays the button sound, moves the garage background left when one exists, and switches
 * to UiPlay.
 */
using UnityEngine;
public class UiLeaderboard : MonoBehaviour
{
    [SerializeField] private RectTransform _body;
    [SerializeField] private GameObject _lbItem;

    private void Start()
    {
        // The template stays hidden so only its clones appear as rows; each clone is activated on
        // its own.
        _lbItem.SetActive(false);
        if (GooglePlayServicesHandler.Instance.Logued)
            GooglePlayServicesHandler.Instance.Achievements.GetLeaderboardDescriptions("YOUR_LEADERBOARD_ID", 6, showLeaderboard);
        else
            GooglePlayServicesHandler.Instance.Login(LoginToGetLeaderBoard);
    }

    private void LoginToGetLeaderBoard(bool result)
    {
        if (result)
            GooglePlayServicesHandler.Instance.Achievements.GetLeaderboardDescriptions("YOUR_LEADERBOARD_ID", 6, showLeaderboard);
        else
            GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().SetProperties(ePopUpType.Notification, Language.LanguageSettings.GetString("txtError"), Language.LanguageSettings.GetString("txtNotLogged"), LoginErrorCallback);
    }
    private void LoginErrorCallback(bool r)
    {
        GuiManager.Instance.ChangeGui("UiPlay");
    }

    private void Update()
    {
        // Reacts only while this screen is the front gui, so Escape over a popup does not close
        // it.
        if (Input.GetKey(KeyCode.Escape) && GuiManager.Instance.getIsFrontGui(gameObject))
            goClose();
    }

    public void goClose()
    {
        UISoundController.Instance.playButtonSound();

        GarageBackground _background = FindObjectOfType<GarageBackground>();
        if (_background)
            _background.moveLeft();

        GuiManager.Instance.ChangeGui("UiPlay");
        JPAnalyticsController.Instance.ButtonPress("goClose");
    }

    private void showLeaderboard(sLeaderboardUserInfo[] pInfo)
    {
        bool first = true;
        // Only the first entry is passed as first to setInformation; an empty array adds no rows.
        foreach (sLeaderboardUserInfo _info in pInfo)
        {
            GameObject temp = Instantiate(_lbItem);
            temp.SetActive(true);
            // Passing false keeps the clone's local layout values instead of preserving its world
            // position under the new parent.
            temp.transform.SetParent(_body, false);
            temp.transform.localScale = Vector3.one;
            temp.GetComponent<LeaderboardContainer>().setInformation(_info.name, _info.points, _info.rank, first);
            first = false;
        }
        _lbItem.SetActive(false);
    }
}
