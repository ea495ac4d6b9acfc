/*
 * Drives the map menu where the player picks a play mode (endless, race against AI, multiplayer or
 * story) or a story level, writes the choice to the shared game mode configuration, and then
 * starts play. Start builds the story level buttons, opens a panel for the stored mode through
 * ShowDefaultMode, and sets up the rewarded video button and its label. Each selection handler
 * first checks the first-play mode; while that mode is active, any mode it does not allow shows a
 * locked popup instead. OnPlay reads the configured mode back to choose between loading the game,
 * searching for a quickmatch or picking a story level first, and exits go through
 * animAndChangeGui, which waits out the exit animation before switching screens.
 */
using Language.Components;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UiMenuMap : MonoBehaviour
{

    /////////////////////////////////////////////////////////////////////////////
    //	VARIABLES
    /////////////////////////////////////////////////////////////////////////////
    #region VARIABLES

    public enum eActiveMode
    {
        endless,
        raceia,
        multiplayer,
        story,
        storylevel,
        unasigned
    }

    /// <summary>
    /// Scrolls the map so a given item is centered; used both for level buttons and for the modes
    /// center.
    /// </summary>
    [SerializeField]
    private ScrollRectEnsureVisible _Scroll_Center;

    [SerializeField]
    private UiMenuMap_Panel_StoryLevel _Panel_StoryLevel;
    [SerializeField]
    private UiMenuMap_Panel_Multiplayer _Panel_Multiplayer;
    [SerializeField]
    private UiMenuMap_Panel_Configurations _Panel_Configurations;
    [SerializeField]
    private UiMenuMap_Panel_StoryMode _Panel_StoryMode;

    [SerializeField]
    private UiMenuMap_LevelButtonsManager _StoryLevelsButtonsManager;

    [SerializeField]
    private UiMenuMap_ModesButtonsManager _ModesButtonsManager;

    [SerializeField]
    private GameObject _ButtonsStoryLevels;

    [SerializeField]
    private StringLanguageSettings _textTitle;
    [SerializeField]
    private StringLanguageSettings _textDesc;

    [SerializeField]
    private GameObject _ButtonPlay;
    [SerializeField]
    private GameObject _ModesMapCenter;

    [SerializeField] private GameObject _buttonVideoReward;
    [SerializeField] private Text _quantity;

    private int _coins;
    /// <summary>
    /// True while a rewarded ad is open; keeps the reward button hidden and makes
    /// onAdRewardedClosed act on only the first close.
    /// </summary>
    private bool _viewingVideoReward;

    private Animator _animator;
    private bool _animating = false;


    private eActiveMode _activePanel = eActiveMode.unasigned;
    private bool _onlyShowPanel = false;
    private int _activeLevel = 0;

    /// <summary>
    /// First-play mode, read once in Start. While its Active flag is set, only the mode it names
    /// can be chosen, and the mode buttons are disabled rather than just unselected.
    /// </summary>
    private SGameMode _FirstActiveMode;
    /// <summary>
    /// True after a story level is picked; OnPlay then starts that level, and goBack returns to the
    /// story panel instead of leaving the screen.
    /// </summary>
    private bool _levelSelected = false;

    #endregion
    /////////////////////////////////////////////////////////////////////////////
    //	Start - Update
    /////////////////////////////////////////////////////////////////////////////
    #region START /UPDATE


    void Start()
    {
        //////////////////////////////////
        // Init animator
        //////////////////////////////////
        _animator = GetComponent<Animator>();

        _FirstActiveMode = Configuration.Instance.GameMode.GetFirstPlayMode();


        // Reduces to Active && !StoryMode: level buttons are all disabled only when a non-story
        // first-play mode is active. For example, Active with StoryMode true gives false.
        bool _forcedisable = (_FirstActiveMode.Active && !(_FirstActiveMode.Active && _FirstActiveMode.StoryMode)) ? true : false;
        _StoryLevelsButtonsManager.Init(_forcedisable);

        // Must follow Init above, because ShowDefaultMode may call SelectStoryLevel, which walks
        // the button list that Init builds.
        ShowDefaultMode();
        SetRewardButton();
        SetTexts();
    }

    void Update()
    {
        // Escape acts only while this screen is frontmost, so it does not fire underneath a popup.
        if (Input.GetKeyDown(KeyCode.Escape) && GuiManager.Instance.getIsFrontGui(gameObject))
            goBack();
    }

    private void CenterMap(GameObject item)
    {
        // The cast needs the item to carry a RectTransform, that is, to sit in a UI hierarchy.
        _Scroll_Center.CenterOnItem((RectTransform)item.transform);
    }
    private void CenterMap(int nLevel)
    {
        // Centers on the button whose Level matches and highlights it, clearing the highlight on
        // all the others; if no button matches, nothing is centered and every highlight is
        // cleared.
        foreach (UiMenuMap_LevelButton _level in _StoryLevelsButtonsManager.ButtonList)
        {
            if (_level.Level == nLevel)
            {
                _Scroll_Center.CenterOnItem((RectTransform)_level.transform);
                _level.SetSelected(true);
            }
            else
            {
                _level.SetSelected(false);
            }
        }
    }

    /// <summary>
    /// Copies the first-play mode's story flag, game mode and race mode into the configuration only
    /// when it is active, and returns whether it was; ShowDefaultMode ignores the result and reads
    /// the configuration back.
    /// </summary>
    private bool SetFirstMode()
    {
        if (_FirstActiveMode.Active)
        {
            Configuration.Instance.GameMode.SetStoryMode(_FirstActiveMode.StoryMode);
            Configuration.Instance.GameMode.setGameMode(_FirstActiveMode.Game);
            Configuration.Instance.GameMode.setRaceMode(_FirstActiveMode.Race);
        }

        return _FirstActiveMode.Active;
    }

    /// <summary>
    /// Formats the txtPlayMode text with the lowercased name of the mode the first-play mode names,
    /// checking each flag in turn, and shows the result under the txtToUnlockDesc text in a
    /// notification popup.
    /// </summary>
    public void ShowModesLockedPopup()
    {
        string _unlockdesc = Language.LanguageSettings.GetString("txtPlayMode");
        if (_FirstActiveMode.StoryMode)
        {
            _unlockdesc = string.Format(_unlockdesc, Language.LanguageSettings.GetString("txtStory").ToLower());
        }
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
            // Endless modes join two strings with a space before lowercasing, e.g. the txtEndless
            // text followed by the txtTwoWay text.
            _unlockdesc = string.Format(_unlockdesc, (Language.LanguageSettings.GetString("txtEndless") + " " + Language.LanguageSettings.GetString("txtTwoWay")).ToLower());
        }
        if (_FirstActiveMode.EndlessOneWay)
        {
            _unlockdesc = string.Format(_unlockdesc, (Language.LanguageSettings.GetString("txtEndless") + " " + Language.LanguageSettings.GetString("txtOneWay")).ToLower());
        }
        GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().SetProperties(ePopUpType.Notification, Language.LanguageSettings.GetString("txtToUnlockTitle"), Language.LanguageSettings.GetString("txtToUnlockDesc") + "\n -" + _unlockdesc, null);
    }

    /// <summary>
    /// Opens the panel for the mode already stored in the configuration, after SetFirstMode may
    /// have overwritten that mode.
    /// </summary>
    private void ShowDefaultMode()
    {
        _onlyShowPanel = true;
        _activePanel = eActiveMode.unasigned;

        SetFirstMode();
        SGameMode _gamemode = Configuration.Instance.GameMode.GetGameMode();

        if (_gamemode.StoryMode)
        {
            // Returning from a game in story mode jumps straight to the last available level;
            // FromIngame is cleared so this happens only once per return.
            if (GuiManager.Instance.FromIngame)
            {
                GuiManager.Instance.FromIngame = false;
                SelectStoryLevel(Main.Instance.StoryMode.GetLastLevelAvailable());
            }
            else
            {
                OnStoryModeSelected();
            }
        }
        else
        {
            // OneWay and TwoWay both open the endless panel. Among races, RaceIA opens the AI race
            // panel, while Quickmatch and RaceFBChallenge both open multiplayer; any other value
            // opens nothing.
            switch (_gamemode.Game)
            {
                case eGameMode.OneWay:
                    OnEndlessSelected();
                    break;
                case eGameMode.TwoWay:
                    OnEndlessSelected();
                    break;
                case eGameMode.Race:
                    switch (_gamemode.Race)
                    {
                        case eRaceMode.RaceIA:
                            OnRaceIASelected();
                            break;
                        case eRaceMode.Quickmatch:
                            OnMultiplayerSelected();
                            break;
                        case eRaceMode.RaceFBChallenge:
                            OnMultiplayerSelected();
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Titles a story level with the txtMission format filled with the level number. Only race
    /// levels get more than the mode name as description, e.g. the txtMode text followed by " 1 VS
    /// 3" for three opponents; unknown modes leave the description empty.
    /// </summary>
    private void SetTitle(StoryModeLevel level)
    {
        string _type = string.Empty;

        switch (level.GameMode)
        {
            case eGameMode.OneWay:
                _type = Language.LanguageSettings.GetString("txtOneWay");
                break;
            case eGameMode.TwoWay:
                _type = Language.LanguageSettings.GetString("txtTwoWay");
                break;
            case eGameMode.Race:
                _type = Language.LanguageSettings.GetString("txtMode") + " 1 VS " + level.RaceOpponentsCount;
                break;
            default:
                break;
        }
        _textTitle.SetText(string.Format(Language.LanguageSettings.GetString("txtMission"), level.Level));
        _textDesc.SetText(_type);
    }

    /// <summary>
    /// Title is a language id, description literal text; races show "1 VS 1", a quickmatch "1 VS n" opponents.
    /// </summary>
    private void SetTitle(eGameMode GameMode, eRaceMode racemode)
    {
        string _mode = string.Empty;
        string _title = string.Empty;

        // Modes not matched below leave both the id and the description empty.
        switch (GameMode)
        {
            case eGameMode.OneWay:
                _mode = "txtEndless";
                _title = Language.LanguageSettings.GetString("txtOneWay");
                break;
            case eGameMode.TwoWay:
                _mode = "txtEndless";
                _title = Language.LanguageSettings.GetString("txtTwoWay");
                break;
            case eGameMode.Race:
                switch (racemode)
                {
                    case eRaceMode.RaceIA:
                        _mode = "txtMode";
                        _title = "1 VS 1";
                        break;
                    case eRaceMode.Quickmatch:
                        _mode = "txtMultiplayer";
                        // The opponent count comes from the configuration, so 3 gives "1 VS 3".
                        _title = "1 VS " + Configuration.Instance.GameMode.GetQuickmatchOpponentNumber();
                        break;
                    case eRaceMode.RaceFBChallenge:
                        _mode = "txtMultiplayer";
                        _title = "1 VS 1";
                        break;
                }
                break;
            default:
                break;
        }

        _textTitle.SetIdString(_mode);
        _textDesc.SetText(_title);
    }

    /// <summary>
    /// Story mode has no subtitle, so the description is cleared.
    /// </summary>
    private void SetTextStoryMode()
    {
        string _mode = "txtStory";
        string _title = string.Empty;

        _textTitle.SetIdString(_mode);
        _textDesc.SetText(_title);
    }
    #endregion
    /////////////////////////////////////////////////////////////////////////////
    //	INTERACTION
    /////////////////////////////////////////////////////////////////////////////
    #region SELECTIONS

    private void SetButtons(eActiveMode mode, bool blockall)
    {
        // With blockall set, the other mode buttons are disabled; otherwise only their selection
        // marks are hidden. Either way, the given mode is then marked as selected.
        if (blockall)
            _ModesButtonsManager.DisableButtons();
        else
            _ModesButtonsManager.HideSelections();

        _ModesButtonsManager.ShowSelection(mode);
    }

    /// <summary>
    /// Picks a story level: it centers and highlights the level's button, sets the level in story
    /// mode, and writes story mode and the level's game mode to the configuration before filling
    /// the level panel and title.
    /// </summary>
    public void SelectStoryLevel(int nlevel)
    {
        UISoundController.Instance.playButtonSound();

        // A non-story first-play mode blocks levels: the popup appears and the map recenters on
        // the modes instead of on the level.
        if (_FirstActiveMode.Active && !_FirstActiveMode.StoryMode)
        {
            ShowModesLockedPopup();
            CenterMap(_ModesMapCenter);
            return;
        }

        CenterMap(nlevel);

        JPAnalyticsController.Instance.ButtonPress("SelectStoryLevel");

        _animator.SetTrigger("SHOW_LEVEL");
        _activeLevel = nlevel;

        Main.Instance.StoryMode.SetLevel(nlevel);
        StoryModeLevel _level = Main.Instance.StoryMode.GetStoryLevel(nlevel);

        Configuration.Instance.GameMode.SetStoryMode(true);
        Configuration.Instance.GameMode.setGameMode(_level.GameMode);

        // Race levels always use the Quickmatch race mode, whatever race mode was set before.
        if (_level.GameMode == eGameMode.Race)
            Configuration.Instance.GameMode.setRaceMode(eRaceMode.Quickmatch);

        _levelSelected = true;
        SetTitle(_level);
        _Panel_StoryLevel.SetValues(_level);
        // A disabled level can be viewed but not played.
        _ButtonPlay.SetActive(_level.State != eStoryLevelState.disabled);

        SetButtons(eActiveMode.storylevel, _FirstActiveMode.Active);
    }

    /// <summary>
    /// Opens the story panel without a chosen level. Because _levelSelected is cleared, a later
    /// OnPlay picks the last available level instead of starting the game.
    /// </summary>
    public void OnStoryModeSelected()
    {
        UISoundController.Instance.playButtonSound();
        // Story is blocked only when an active first-play mode is not story.
        if (_FirstActiveMode.Active && !_FirstActiveMode.StoryMode)
        {
            ShowModesLockedPopup();
            return;
        }

        JPAnalyticsController.Instance.ButtonPress("OnStoryModeSelected");

        CenterMap(_ModesMapCenter);
        _animator.SetTrigger("SHOW_HISTORY");

        _activePanel = eActiveMode.story;

        Configuration.Instance.GameMode.SetStoryMode(true);

        _Panel_StoryMode.Show();
        SetButtons(eActiveMode.story, _FirstActiveMode.Active);
        _levelSelected = false;

        SetTextStoryMode();
        _ButtonPlay.SetActive(true);
    }

    /// <summary>
    /// Switches to endless play and keeps the previous endless direction when one is already
    /// stored.
    /// </summary>
    public void OnEndlessSelected()
    {
        UISoundController.Instance.playButtonSound();

        // The lock passes when the first-play mode allows either endless direction.
        if (_FirstActiveMode.Active && !(_FirstActiveMode.EndlessOneWay || _FirstActiveMode.EndlessTwoWay))
        {
            ShowModesLockedPopup();
            return;
        }

        CenterMap(_ModesMapCenter);
        JPAnalyticsController.Instance.ButtonPress("OnEndlessSelected");
        _animator.SetTrigger("SHOW_ENDLESS");

        SGameMode _gamemode = Configuration.Instance.GameMode.GetGameMode();

        Configuration.Instance.GameMode.SetStoryMode(false);

        if (_gamemode.Game == eGameMode.Race)
        {
            // Only when the stored mode is still Race is the direction restored from the saved
            // preference: 0 or a missing key gives TwoWay, any other value OneWay.
            eGameMode _mode = PlayerPrefs.GetInt("menumap_endless_twoway", 0) == 0 ? eGameMode.TwoWay : eGameMode.OneWay;
            Configuration.Instance.GameMode.setGameMode(_mode);
        }

        _Panel_Configurations.LoadOptions();

        // The mode is read back after the possible change so the title matches. The race argument
        // matters only for Race, which cannot be stored at this point.
        SetTitle(Configuration.Instance.GameMode.GetGameMode().Game, eRaceMode.RaceIA);
        _ButtonPlay.SetActive(true);

        SetButtons(eActiveMode.endless, _FirstActiveMode.Active);
    }

    /// <summary>
    /// Configures a race against AI; the first-play lock checks the Training flag.
    /// </summary>
    public void OnRaceIASelected()
    {
        UISoundController.Instance.playButtonSound();
        if (_FirstActiveMode.Active && !_FirstActiveMode.Training)
        {
            ShowModesLockedPopup();
            return;
        }

        JPAnalyticsController.Instance.ButtonPress("OnRaceIASelected");

        CenterMap(_ModesMapCenter);
        _animator.SetTrigger("SHOW_RACEIA");

        Configuration.Instance.GameMode.SetStoryMode(false);
        Configuration.Instance.GameMode.setGameMode(eGameMode.Race);
        Configuration.Instance.GameMode.setRaceMode(eRaceMode.RaceIA);

        SetButtons(eActiveMode.raceia, _FirstActiveMode.Active);

        _Panel_Configurations.LoadOptions();

        SetTitle(eGameMode.Race, eRaceMode.RaceIA);
        _ButtonPlay.SetActive(true);
    }

    /// <summary>
    /// Configures a multiplayer race. Unlike the other handlers, this one sends its analytics event
    /// before the lock check, so presses that end in the lock popup are also recorded.
    /// </summary>
    public void OnMultiplayerSelected()
    {
        UISoundController.Instance.playButtonSound();
        JPAnalyticsController.Instance.ButtonPress("OnMultiplayerSelected");

        if (_FirstActiveMode.Active && !_FirstActiveMode.Quickmatch)
        {
            ShowModesLockedPopup();
            return;
        }

        CenterMap(_ModesMapCenter);

        // A saved 0 or a missing key picks Quickmatch; any other value picks RaceFBChallenge.
        eRaceMode _mode = PlayerPrefs.GetInt("menumap_multiplayer_quickmatch", 0) == 0 ? eRaceMode.Quickmatch : eRaceMode.RaceFBChallenge;

        Configuration.Instance.GameMode.SetStoryMode(false);
        Configuration.Instance.GameMode.setGameMode(eGameMode.Race);
        Configuration.Instance.GameMode.setRaceMode(_mode);

        SetButtons(eActiveMode.multiplayer, _FirstActiveMode.Active);

        _Panel_Multiplayer.Show();
        SetTitle(eGameMode.Race, _mode);

        _animator.SetTrigger("SHOW_MULTIPLAYER");
        _ButtonPlay.SetActive(true);
    }


    /// <summary>
    /// Starts play according to the configured mode. Story mode without a chosen level selects the
    /// last available level instead; with a level chosen, it marks the first-play mode as played
    /// and loads the game. Endless and RaceIA load the game directly.
    /// </summary>
    public void OnPlay()
    {
        GuiManager.Instance.FirstGui = "UiMenuMap";

        SGameMode _gamemode = Configuration.Instance.GameMode.GetGameMode();

        if (_gamemode.StoryMode)
        {
            if (!_levelSelected)
            {
                SelectStoryLevel(Main.Instance.StoryMode.GetLastLevelAvailable());
            }
            else
            {
                Configuration.Instance.GameMode.SetFirstPlayModePlayed();
                UISoundController.Instance.playButtonSound();
                JPAnalyticsController.Instance.ButtonPress("goPlay");
                StartCoroutine(animAndChangeGui("UiLoading"));
            }
        }
        else
        {
            UISoundController.Instance.playButtonSound();
            // Outside story mode, the first-play mode is marked as played only while it is active.
            if (_FirstActiveMode.Active)
                Configuration.Instance.GameMode.SetFirstPlayModePlayed();

            // Of the races other than RaceIA, only Quickmatch proceeds here, through goQuickmatch.
            if (_gamemode.Game == eGameMode.Race && _gamemode.Race != eRaceMode.RaceIA)
            {
                if (_gamemode.Race == eRaceMode.Quickmatch)
                {
                    goQuickmatch();
                    JPAnalyticsController.Instance.ButtonPress("goPlay");
                }
            }
            else
            {
                StartCoroutine(animAndChangeGui("UiLoading"));
                JPAnalyticsController.Instance.ButtonPress("goPlay");
            }
        }
    }

    public void OnBack()
    {
        goBack();
    }

    /// <summary>
    /// With a level open, Back returns to the story panel; otherwise it animates out to
    /// UiMotoSelection.
    /// </summary>
    private void goBack()
    {
        if (_levelSelected)
        {
            OnStoryModeSelected();
        }
        else
        {
            JPAnalyticsController.Instance.ButtonPress("goBack");

            GarageBackground _background = FindObjectOfType<GarageBackground>();
            if (_background)
            {
                // The background moves two steps left, once per call, when one exists.
                _background.moveLeft();
                _background.moveLeft();
            }

            StartCoroutine(animAndChangeGui("UiMotoSelection"));                        
        }
    }

    #endregion
    /////////////////////////////////////////////////////////////////////////////
    //	VIDEOS PREMIOS
    /////////////////////////////////////////////////////////////////////////////

    #region VIDEOS_PREMIOS

    private void SetRewardButton()
    {
        // The button shows only when no ad is playing, button_reward_menu is 1 (0 is the
        // fallback), the tutorial is finished and an ad is ready. For example, a property value of
        // 0 hides the button even with an ad ready.
        int _buttonReward = BxWrapper.Instance.GetIntProperty("button_reward_menu", 0);
        bool _value = !_viewingVideoReward;
        if (_value)
        {
            if (_buttonReward == 1 && Configuration.Instance.GetTutorialState() == Configuration.eTutorialState.finished)
            {
                _value = BxWrapper.Instance.IsRewardedAdAvailableToShow();
            } else
            {
                _value = false;
            }
        }
        _buttonVideoReward.SetActive(_value);
    }

    private void SetTexts()
    {
        // The label reads GetRewardPack, while the coins actually granted come from the
        // PackRewardedCoins property in onAdRewardedClosed.
        _quantity.text = PushiapManager.Instance.GetRewardPack().ToString();
    }

    //CALLBACK VIDEO PREMIO
    public void WatchVideo()
    {
        // The flag is set before the ad is shown, so the close callback is accepted and the button
        // stays hidden.
        _viewingVideoReward = true;
        _buttonVideoReward.SetActive(false);
        BxWrapper.Instance.ShowRewardedAd("ShowRewardedAd", onAdRewardedClosed);

        FirebaseManager.Instance.Analytics.SendEvent("ui_rewarded_pressed");
        JPAnalyticsController.Instance.ButtonPress("WatchVideo");
    }

    /// <summary>
    /// Handles the ad result once: it clears the flag, reads the coin amount, grants coins only
    /// when value is true, and shows a success or error notification either way.
    /// </summary>
    public void onAdRewardedClosed(bool value)
    {
        if (_viewingVideoReward)
        {
            _viewingVideoReward = false;
            // 150 is the fallback passed to the property lookup.
            _coins = BxWrapper.Instance.GetIntProperty("PackRewardedCoins", 150);

            if (value)
            {
                MyStore.Instance.GiveCoins(_coins, eCurrency.coin1);
                GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().SetProperties(ePopUpType.Notification, Language.LanguageSettings.GetString("txtPackRewarded"), Language.LanguageSettings.GetString("txtRewardedOK"), RewardedAdPopupCallback);
            }
            else
            {
                GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().SetProperties(ePopUpType.Notification, Language.LanguageSettings.GetString("txtPackRewarded"), Language.LanguageSettings.GetString("txtRewardedError"), RewardedAdPopupCallback);
            }
        }
    }

    public void RewardedAdPopupCallback(bool _bool)
    {

    }

    #endregion
    /////////////////////////////////////////////////////////////////////////////
    //	NAVIGATION HANDLING
    /////////////////////////////////////////////////////////////////////////////
    #region NAVIGATION HANDLING

    private IEnumerator animAndChangeGui(string _targetGui)
    {
        // Fires the exit animation, waits one frame so the animator reports the new state, and
        // then counts down that state's length in scaled time before switching.
        _animator.SetTrigger("EXIT_LEVEL");
        // Without this frame, the state info read below could still belong to the previous state.
        yield return null;
        float _time = _animator.GetCurrentAnimatorStateInfo(0).length;
        while (_time > 0)
        {
            _time -= Time.deltaTime;
            yield return null;
        }

        // UiLoading adds the loading screen with tips and loads the in-game scene. The
        // searching-players screen receives that same load step as its completion callback, and
        // any other name is a plain screen change.
        if (_targetGui == "UiLoading")
            {
            GuiManager.Instance.AddGui("UiLoading").GetComponent<UILoading>().SetTips();
            GuiManager.Instance.LoadScene(eScenes.SceneInGame);
           
        }
        else if(_targetGui == Configuration.Instance.GetUiSearchingPlayersName())
        {
            GuiManager.Instance.ChangeGui(Configuration.Instance.GetUiSearchingPlayersName()).GetComponent<UiSearchingPlayers>().SetProperties(5f, 8f, delegate
            {
                GuiManager.Instance.AddGui("UiLoading").GetComponent<UILoading>().SetTips();
                GuiManager.Instance.LoadScene(eScenes.SceneInGame);
            });
        }
        else
            GuiManager.Instance.ChangeGui(_targetGui);
    }

    /// <summary>
    /// Prepares a quickmatch from the selected bike's category. It clears any ghost challenge,
    /// stores the category as the quickmatch level, and copies weather and night mode from the
    /// first ghost bike returned for that category and opponent count. Only then does it check the
    /// connection.
    /// </summary>
    private void goQuickmatch()
    {
        Main.Instance.GhostBikeManager.SetNoChallenge();
        eBikeCategory _category = PrefabsList.Instance.getBike(Configuration.Instance.Bike.GetBike()).GetComponent<CarController>().BikeCategory;

        Configuration.Instance.GameMode.SetQuickmatchLevel(_category);
        // Indexing the first element requires GetGhostBikes to return at least one bike.
        GhostBike _ghost = Main.Instance.GhostBikeManager.GetGhostBikes(Configuration.Instance.GameMode.GetQuickmatchOpponentNumber(), _category)[0];

        Configuration.Instance.Weather.setWeather(_ghost.Weather, false, true, false);
        Configuration.Instance.Weather.setNightMode(_ghost.Night, false, true, false);

        // The screen change happens in this callback; the weather set above remains even when the
        // device is offline.
        Main.Instance.ChallengesWebService.GetInternetConnectionAvailable(delegate (bool a)
       {
           if (a)
           {
               StartCoroutine(animAndChangeGui(Configuration.Instance.GetUiSearchingPlayersName()));
               return;
           }
           // The popup's callback is empty, so closing it leaves the player on the map.
           GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().SetProperties(ePopUpType.Warning, Language.LanguageSettings.GetString("txtNoInternetTitle"), Language.LanguageSettings.GetString("txtNoInternetDesc"), delegate (bool b)
           {
           });
       });
    }
    #endregion
}
