/*
 * Runs the mode selection screen, where the player picks one-way, two-way, a race against the
 * computer, a race against ghosts or a challenge, and then plays, opens weather selection or goes
 * back. Start copies an active first play mode into Configuration and then caches the current game
 * and race modes, and a delayed setDefaultOptions highlights the matching button. Each go method
 * updates the button highlights and the cached modes; goPlay and goWeatherSelection write the
 * cache to Configuration before changing screens. Screen changes wait for the exit animation
 * through coroutines. The _active flag blocks repeated play presses until a failed Quickmatch
 * connection check resets it.
 */
using System;
using System.Collections;
using UnityEngine;

namespace UnityEngine.UI.Extensions
{

    public class UiModeSelection : MonoBehaviour
    {
        [SerializeField]
        private ButtonModeSelection _buttonOneOnOne;
        [SerializeField]
        private ButtonModeSelection _buttonRaceVsGhost;
        [SerializeField]
        private ButtonModeSelection _buttonOnWay;
        [SerializeField]
        private ButtonModeSelection _buttonTwoWay;
        [SerializeField]
        private ButtonModeSelection _buttonChallenge;
        [SerializeField]
        private ButtonModeSelection _buttonLoginReward;

        [SerializeField]
        private GameObject _buttonPlay;
        [SerializeField]
        private GameObject _weatherBlockImage;
        [SerializeField]
        private Language.Components.StringLanguageSettings _loginText;
        /// <summary>
        /// Guards goPlay against a second press; the first press sets it to false, and it is set
        /// back to true only when the Quickmatch connection check fails.
        /// </summary>
        private bool _active = true;

        private Animator _animator;

        /// <summary>
        /// Cached selection, set by SetButtons and setChallenge and written to Configuration only
        /// when the player plays or opens weather selection.
        /// </summary>
        private eGameMode _gameMode = eGameMode.OneWay;
        private bool _nightMode;

        private eRaceMode _raceMode = eRaceMode.RaceIA;


        /// <summary>
        /// Loading overlay added by animExit and destroyed when the no-internet popup is closed.
        /// </summary>
        private GameObject _loadingScreen;

        private void Start()
        {
            // The invoke runs 0.1 seconds later, after the rest of Start has set _gameMode and
            // _raceMode, which setDefaultOptions reads.
            Invoke("setDefaultOptions", .1f);
            _animator = GetComponent<Animator>();


            SGameMode GM = Configuration.Instance.GameMode.GetFirstPlayMode();
            // An active first play mode replaces the saved mode, so the cache below reads the
            // forced mode.
            if (GM.Active)
            {
                Configuration.Instance.GameMode.setGameMode(GM.Game);
                Configuration.Instance.GameMode.setRaceMode(GM.Race);
            }

            SGameMode CurrentGM = Configuration.Instance.GameMode.GetGameMode();
            _gameMode = CurrentGM.Game;
            _raceMode = CurrentGM.Race;
        }

        private void setDefaultOptions(){
            // A Race whose race mode is none of the three listed selects no button; an unlisted
            // game mode falls back to one-way.
            switch (_gameMode) {
                case eGameMode.OneWay:
                    goOneWay();
                    break;
                case eGameMode.Race:
                    switch (_raceMode) {
                        case eRaceMode.RaceIA:
                            goOneOnOne();
                            break;
                        case eRaceMode.Quickmatch:
                            goRaceVsGhost();
                            break;
                        case eRaceMode.RaceFBChallenge:
                            goChallenge();
                            break;
                    }
                    break;
                case eGameMode.TwoWay:
                    goTwoWay();
                    break;
                default:
                    goOneWay();
                    break;
            }            
        }

        private void Update()
        {
            // Escape goes back only while this screen is the front GUI, not while another GUI is
            // on top of it.
            if ((Input.GetKeyDown(KeyCode.Escape)) && GuiManager.Instance.getIsFrontGui(gameObject))
            {
                goBack();            
            }
        }



        private IEnumerator animAndChangeGui(string _targetGui)
        {
            _animator.Play("exit");
            // Waits one frame after Play so the state info reflects the exit state, then counts
            // down half of that state's length, so the screen changes partway through the
            // animation.
            yield return null;
            float _time = _animator.GetCurrentAnimatorStateInfo(0).length/2;
            while (_time > 0)
            {
                _time -= Time.deltaTime;
                yield return null;
            }

            GuiManager.Instance.ChangeGui(_targetGui);
        }

        private IEnumerator animExit()
        {
            _animator.Play("exit");
            // Counts down half the current state's length and then adds the loading overlay,
            // keeping a reference so the no-internet path can remove it.
            float _time = _animator.GetCurrentAnimatorStateInfo(0).length / 2;
            while (_time > 0)
            {
                _time -= Time.deltaTime;
                yield return null;
            }

            _loadingScreen = GuiManager.Instance.AddGui("UiLoadingSimple");
        }

        private IEnumerator animNextGui(string _targetGui)
        {
            // Waits until the current state's normalized time reaches 1, meaning it has played
            // through once, before switching screens.
            while (_animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 1) {
                yield return null;
            }
            GuiManager.Instance.ChangeGui(_targetGui);

        }

        public void goBack()
        {
            SoundManager.Instance.UiSoundController.playButtonSound();

            GarageBackground garageBackground = FindObjectOfType<GarageBackground>();
            if (garageBackground)
            {
                // If a garage background exists in the scene, it is moved left twice before the
                // exit animation back to bike selection.
                garageBackground.moveLeft(); garageBackground.moveLeft();
            }
            
            StartCoroutine(animAndChangeGui("UiMotoSelection"));

            JPAnalyticsController.Instance.ButtonPress("goBack");
        }

        public void goOneWay()
        {
            SetButtons(eGameMode.OneWay);
        }
       
        public void goTwoWay()
        {
            SetButtons(eGameMode.TwoWay);
        }
        public void goOneOnOne()
        {
            SetButtons(eGameMode.Race, eRaceMode.RaceIA);
        }
        public void goRaceVsGhost()
        {
            SetButtons(eGameMode.Race, eRaceMode.Quickmatch);
            if(_weatherBlockImage)
                _weatherBlockImage.SetActive(true);
        }
        public void goChallenge()
        {
            setChallenge();
            if(_weatherBlockImage)
                _weatherBlockImage.SetActive(false);
        }

        public void goPlay()
        {
            if (_active)
            {
                _active = false;
                // Difficulty selection is skipped for every non-race mode and for Quickmatch. A
                // RaceIA race goes to difficulty selection, and a challenge race matches neither
                // branch, so only the sound and analytics run for it.
                bool skipDifficulty = _gameMode != eGameMode.Race || (_gameMode == eGameMode.Race && _raceMode == eRaceMode.Quickmatch);
                Configuration.Instance.GameMode.setGameMode(_gameMode);
                Configuration.Instance.GameMode.setRaceMode(_raceMode);

                if (skipDifficulty)
                {
                    // The first play mode is marked as played only on the paths that start a run
                    // directly.
                    Configuration.Instance.GameMode.SetFirstPlayModePlayed();
                    if (_raceMode == eRaceMode.Quickmatch)
                    {
                        goQuickmatch();
                    }
                    else
                    {
                        // Non-race modes load the game scene straight away behind a loading screen
                        // with tips.
                        GuiManager.Instance.AddGui("UiLoading").GetComponent<UILoading>().SetTips();
                        GuiManager.Instance.LoadScene(eScenes.SceneInGame);
                    }
                }
                else if (_raceMode == eRaceMode.RaceIA)
                {
                    StartCoroutine(animAndChangeGui("UiDifficultySelection"));
                }

                UISoundController.Instance.playButtonSound();
                JPAnalyticsController.Instance.ButtonPress("goPlay");
            }
        }

         public void goWeatherSelection()
         {
            // Weather selection opens for every mode except Quickmatch races, which take their
            // weather from the ghost opponent in goQuickmatch.
            if (_gameMode != eGameMode.Race || (_gameMode == eGameMode.Race && _raceMode != eRaceMode.Quickmatch))
            {
                Configuration.Instance.GameMode.setGameMode(_gameMode);
                Configuration.Instance.GameMode.setRaceMode(_raceMode);
                StartCoroutine(animAndChangeGui("UiWeatherSelection"));

                JPAnalyticsController.Instance.ButtonPress("goWeatherSelection");
            }
         }

        private void SetButtons(eGameMode mode)
        {
            // Non-race modes are stored with RaceIA as their race mode.
            SetButtons(mode, eRaceMode.RaceIA);
        }
        private void SetButtons(eGameMode mode, eRaceMode racemode)
        {
            // Sets the GuiManager's FirstGui to bike selection for these modes; setChallenge sets
            // the challenge screen instead.
            GuiManager.Instance.FirstGui = "UiMotoSelection";

            if(_weatherBlockImage)
                _weatherBlockImage.SetActive(false);

            // Exactly one of the buttons ends up selected; the ghost and challenge buttons are
            // used only when they are assigned.
            _buttonOneOnOne.selectButton(mode == eGameMode.Race && racemode == eRaceMode.RaceIA);
            _buttonOnWay.selectButton(mode == eGameMode.OneWay);
            _buttonTwoWay.selectButton(mode == eGameMode.TwoWay);
            if (_buttonRaceVsGhost)
                _buttonRaceVsGhost.selectButton(mode == eGameMode.Race && racemode == eRaceMode.Quickmatch);
            if (_buttonChallenge)
                _buttonChallenge.selectButton( false);

            _gameMode = mode;
            _raceMode = racemode;

            // Builds the analytics event name: OneWay gives setOneWay, and a Quickmatch race gives
            // setRace_Quickmatch.
            string moveType = "set" + mode.ToString();
            if (mode == eGameMode.Race) moveType = moveType + "_" + racemode;
            JPAnalyticsController.Instance.ButtonPress(moveType);

            UISoundController.Instance.playScrollSound();

        }

        private void setChallenge()
        {
            GuiManager.Instance.FirstGui = "UiChallenge";
            
            _buttonOneOnOne.selectButton(false);
            _buttonOnWay.selectButton(false);
            _buttonTwoWay.selectButton(false);
            _buttonRaceVsGhost.selectButton(false);
            _buttonChallenge.selectButton( true);

            // The challenge is stored as a Race with RaceFBChallenge, the same pair that
            // setDefaultOptions maps back to goChallenge.
            _gameMode = eGameMode.Race;
            _raceMode = eRaceMode.RaceFBChallenge;

            string moveType = "go" + eGameMode.Race.ToString();
            moveType = moveType + "_" + _raceMode;
            JPAnalyticsController.Instance.ButtonPress("btn_setChallenge");

            UISoundController.Instance.playScrollSound();
        }
        


        private void goQuickmatch()
        {
            // Starts the exit animation and loading overlay while the match data below is prepared
            // in the same frame.
            StartCoroutine(animExit());
            Main.Instance.GhostBikeManager.SetNoChallenge();

            // The opponent category follows the category of the bike the player currently has
            // selected.
            eBikeCategory selectedBikeCategory = PrefabsList.Instance.getBike(Configuration.Instance.Bike.GetBike()).GetComponent<CarController>().BikeCategory;

            Configuration.Instance.GameMode.SetQuickmatchLevel(selectedBikeCategory);

            // Only the first returned ghost is used, and its weather and night mode become the
            // run's settings.
            GhostBike gb = (Main.Instance.GhostBikeManager.GetGhostBikes(Configuration.Instance.GameMode.GetQuickmatchOpponentNumber(), selectedBikeCategory))[0];
            Configuration.Instance.Weather.setWeather(gb.Weather, false, true, false);
            Configuration.Instance.Weather.setNightMode(gb.Night, false, true, false);

            // The rest of the flow runs in the connection check's callback. With a connection, the
            // searching-players screen is set up with 5 and 8 and loads the game scene when its
            // own callback fires.
            Main.Instance.ChallengesWebService.GetInternetConnectionAvailable(x =>
            {
                if (x)
                {
                    PlayerPrefs.SetInt("first_quickmatch_played", 1);
                    GuiManager.Instance.ChangeGui(Configuration.Instance.GetUiSearchingPlayersName()).GetComponent<UiSearchingPlayers>().SetProperties(5, 8, () =>
                    {
                        String oponentsPlayerName = Configuration.Instance.GetPlayerName();
                        GuiManager.Instance.AddGui("UiLoading").GetComponent<UILoading>().SetTips();
                        GuiManager.Instance.LoadScene(eScenes.SceneInGame);
                    });
                }
                else
                {
                    // Without a connection, a warning popup is shown; closing it removes the
                    // loading overlay and replays the mode selection state, and _active is reset
                    // so play can be pressed again.
                    GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().SetProperties(ePopUpType.Warning,
                            Language.LanguageSettings.GetString("txtNoInternetTitle"),
                            Language.LanguageSettings.GetString("txtNoInternetDesc"), b =>
                            {
                                GuiManager.Instance.DestroyGui(_loadingScreen);
                                _animator.Play("ui_mode_selection");
                            });
                    _active = true;
                }
            });
        }

        public void ChallengeLockedPopup()
        {
            // The notification tells the player what unlocks the challenge, with the login reward
            // title on its own line.
            GuiManager.Instance.AddGui("UiGenericPopUp").GetComponent<UIGenericPopUp>().SetProperties(
                ePopUpType.Notification,
                Language.LanguageSettings.GetString("txtToUnlockTitle"),
                Language.LanguageSettings.GetString("txtToUnlockDesc") + "\n -" + Language.LanguageSettings.GetString("txtLoginToGetRewardTitle"),
                null);
        }
    }
}
