/*
 * Runs the startup scene. Start reads whether ads were removed, chooses a cross-promotion mode,
 * and starts loading services in iLoadGame. The mode chooses _callbackInit, the action Continue
 * runs: load the menu directly, or wait for an interstitial and go through OnAdClosed. OnAdClosed
 * optionally fades out the splash, then logs into Google Play Games and loads the menu.
 * LoadStatusCheck waits for _loaded, then either shows the continue button or calls Continue.
 * Focus return and Escape can close the splash early; CloseSplashCrossPromotion and
 * LoadStatusCheck call Continue only while _loadingMain is false.
 */
using BxLib.CrossPromotion;
using BxLib.CrossPromotion.Configuration;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UtilsExt;

public class InitGame : MonoBehaviour
{
      [SerializeField]
      private GUI_SplashCrossPromotion _guiCrosspromotion;

      [SerializeField]
      private GameObject _buttonContinue;

      [SerializeField]
      private FadeEffect _fade;

      [SerializeField]
      private GameObject _textAds;

      [SerializeField]
      private Image _loadingWheel;

      [SerializeField]
      private GameObject _loadingText;

      private bool _loaded;
      /// <summary>
      /// Not read by any code here.
      /// </summary>
      private int state;
      private bool _adsRemoved;
      private bool _buttonEnabled;
      private CrossPromotionManager.Modes _modeCrossPromotion;
      /// <summary>
      /// Set once by InitializeSplashCrosspromotion and invoked by Continue.
      /// </summary>
      private Action _callbackInit;
      /// <summary>
      /// Set by Continue, so later calls from LoadStatusCheck or CloseSplashCrossPromotion don't
      /// restart the menu load.
      /// </summary>
      private bool _loadingMain;

      /// <summary>
      /// Set by the cross-promotion GUI's callback. When focus later returns, the splash is closed
      /// and startup resumes.
      /// </summary>
      public bool AdOpened { get; set; }

      private void Start()
      {
            // A value of -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on during
            // loading.
            Screen.sleepTimeout = -1;
            // Restores normal speed so time-based waits and animations in this scene advance.
            Time.timeScale = 1f;

            _loaded = false;
            _adsRemoved = MyStore.Instance.FindProduct(eStoreId.RemoveAds).IsBought();
            CrossPromotionManager.Instance.deactivateBubbleCP = _adsRemoved;
            // Must run before loading finishes, because it sets _callbackInit and starts
            // LoadStatusCheck, which calls Continue once _loaded is true.
            InitializeSplashCrosspromotion();
            BxWrapper.Instance.Init();
            LoadGame();
      }

      private void LoadGame()
      {
            StartCoroutine(iLoadGame());
      }

      private IEnumerator iLoadGame()
      {
            // Defers the service setup by one frame, to after Start.
            yield return null;

            Configuration.Instance.AddSession();
            PrefabsList.Instance.LoadAssets(delegate
            {
                  SoundManager.Instance.Init();
            });
            JPAnalyticsController.Instance.Init();
            GooglePlayServicesHandler.Instance.Init();
            GooglePlayServicesCloud.Instance.Init();
            bool wait = true;
            // Firebase's completion callback clears the flag, and the loop polls once per frame.
            // CheckSegmentID comes after this because it sends a Firebase analytics event.
            FirebaseManager.Instance.Init(delegate { wait = false; });
            while (wait) yield return null;
            CheckSegmentID();
            NotificationSchedduler.Instance.Init();
            Configuration.Instance.Pushiap.InitStarterPacks();
            if (Configuration.Instance.GameMode.GetGamesPlayed() > 1)
                  Configuration.Instance.GameMode.SetFirstPlayModePlayed();
            GuiManager.Instance.SetSelections();
            // Releases LoadStatusCheck, which can then show the button or continue.
            _loaded = true;
      }

      private void GPGSLogIn(Action callback)
      {
            // Ignores the login result. Whether login succeeds or is skipped, the player stat type
            // is fetched before callback runs.
            LoginGPS(delegate (bool a)
            {
                  Debug.Log("LoginGPS finished");
                  GetPlayerStatType(delegate
                  {
                        callback();
                  });
            });
      }

      private void InitializeSplashCrosspromotion()
      {
            _modeCrossPromotion = CrossPromotionManager.Instance.CrossPromotionSplashMode(_adsRemoved);
            switch (_modeCrossPromotion)
            {
                  case CrossPromotionManager.Modes.None:
                        _textAds.SetActive(false);
                        _guiCrosspromotion.gameObject.SetActive(false);
                        _callbackInit = delegate { StartCoroutine(iLoadMainMenu()); };
                        break;

                  case CrossPromotionManager.Modes.Interstitial:
                        _guiCrosspromotion.gameObject.SetActive(false);
                        // The menu loads only after the interstitial reports closed, through
                        // OnAdClosed.
                        _callbackInit = delegate { BxWrapper.Instance.OnLoaded(OnAdClosed); };
                        break;

                  case CrossPromotionManager.Modes.CrossPromotion:
                        _textAds.SetActive(false);
                        // A remote integer property. Any non-zero value makes the player press a
                        // continue button instead of going on automatically.
                        if (BxAds.GetInstance().GetIntProperty("splash_crosspromotion_btn_continue", 0) != 0)
                        {
                              _buttonEnabled = true;
                        }
                        _callbackInit = delegate
                        {
                              if (_guiCrosspromotion._panelInfo.activeSelf)
                              {
                                    _guiCrosspromotion.CloseInfoPanel();
                              }
                              StartCoroutine(iLoadMainMenu());
                        };
                        _guiCrosspromotion.Initialize(delegate { AdOpened = true; });
                        break;

                  case CrossPromotionManager.Modes.BothAds:
                        if (BxAds.GetInstance().GetIntProperty("splash_crosspromotion_btn_continue", 0) != 0)
                              _buttonEnabled = true;
                        // Hides the splash first, if still shown, and then waits for the
                        // interstitial.
                        _callbackInit = delegate
                        {
                              if (_guiCrosspromotion.gameObject.activeSelf)
                                    CloseSplashCrossPromotion();
                              BxWrapper.Instance.OnLoaded(OnAdClosed);
                        };
                        _guiCrosspromotion.Initialize(delegate { AdOpened = true; });
                        break;
            }

            StartCoroutine(LoadStatusCheck());
      }

      private IEnumerator LoadStatusCheck()
      {
            while (!_loaded)
            {
                  yield return null;
            }
            if (!_loadingMain)
            {
                  // The button appears only while the splash is still visible. If the player
                  // already closed it, startup goes straight on.
                  if (_guiCrosspromotion.gameObject.activeSelf && _buttonEnabled)
                  {
                        _loadingText.SetActive(false);
                        _loadingWheel.gameObject.SetActive(false);
                        _buttonContinue.SetActive(true);
                  }
                  else
                  {
                        Continue();
                  }
            }
      }

      private void OnApplicationFocus(bool focus)
      {
            if (AdOpened && focus)
            {
                  CloseSplashCrossPromotion();
            }
      }

      public void CloseSplashCrossPromotion()
      {
            if (_guiCrosspromotion.gameObject.activeSelf)
                  _guiCrosspromotion.gameObject.SetActive(false);

            // Before _loaded, closing only hides the splash, and LoadStatusCheck continues later.
            if (_loaded && !_loadingMain)
            {
                  Continue();
            }
      }

      public void Continue()
      {
            if (_buttonEnabled)
            {
                  _buttonContinue.SetActive(false);
            }
            // Set before the callback runs, so a focus or Escape event during the callback can't
            // trigger a second load.
            _loadingMain = true;
            _callbackInit();
      }

      private void OnAdClosed()
      {
            _textAds.SetActive(false);
            // Shows the loading indicator again, which LoadStatusCheck may have hidden to show the
            // continue button.
            if (!_loadingText.activeSelf)
            {
                  _loadingText.SetActive(true);
                  _loadingWheel.gameObject.SetActive(true);
            }
            if (_guiCrosspromotion._panelInfo.activeSelf) _guiCrosspromotion.CloseInfoPanel();
            if (_guiCrosspromotion.gameObject.activeSelf)
            {
                  // The splash is hidden while the screen is faded. Login and the menu load start
                  // only after the fade back out completes.
                  _fade.FadeIn(delegate
                  {
                        CloseSplashCrossPromotion();
                        _fade.FadeOut(delegate
                        {
                              GPGSLogIn(delegate
                              {
                                    StartCoroutine(iLoadMainMenu());
                              });
                        });
                  });
            }
            else
            {
                  GPGSLogIn(delegate
                  {
                        StartCoroutine(iLoadMainMenu());
                  });
            }
      }

      public void LoginGPS(LoginDelegate callback)
      {
            // If the player cancelled Google Play login earlier, login is skipped and reported as
            // success.
            if (!Configuration.Instance.Gps.getGPSLoginCanceled())
            {
                  GooglePlayServicesHandler.Instance.Login(callback);
            }
            else
            {
                  callback(true);
            }
      }

      private void GetPlayerStatType(Action callback)
      {
            GooglePlayServicesHandler.Instance.PlayerStats.GetPlayerStatType(delegate (ePlayerStatType p) { callback(); });
      }

      private AsyncOperation _loadSceneOperation;
      private IEnumerator iLoadMainMenu()
      {
            string scene = eScenes.SceneMenu.ToString();
            Debug.Log("iLoadMainMenu");
            _loadSceneOperation = SceneManager.LoadSceneAsync(scene);
            // With activation held off, Unity stops loading at progress 0.9. The loop waits for
            // that point, then one more frame passes before the switch is allowed.
            _loadSceneOperation.allowSceneActivation = false;
            while (_loadSceneOperation.progress < 0.9f)
                  yield return null;
            yield return null;
            _loadSceneOperation.allowSceneActivation = true;
            // Runs right after activation is allowed; the scene change itself takes effect later.
            Configuration.Instance.InitAdsEnabled();
      }

      private void SetFirstGui(string notificationType)
      {
            // Only these two notification types open the challenge screen first. Other values
            // leave FirstGui as it was.
            if (notificationType == "NotificationChallenged" ||
                notificationType == "NotificationChallengeFinished")
            {
                  GuiManager.Instance.FirstGui = "UiChallenge";
            }
      }

      public void Update()
      {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                  // With the info panel open, the first Escape closes only the panel, and a second
                  // press closes the splash.
                  if (_guiCrosspromotion._panelInfo.activeSelf)
                  {
                        _guiCrosspromotion.CloseInfoPanel();
                  }
                  else if (_guiCrosspromotion.gameObject.activeSelf)
                  {
                        CloseSplashCrossPromotion();
                  }
            }
            // Turns one degree clockwise per frame, so the speed depends on frame rate: 60°/s at
            // 60 fps.
            if (_loadingWheel.gameObject.activeSelf) _loadingWheel.rectTransform.Rotate(0, 0, -1);
      }

      /// <summary>
      /// Sends one analytics event each time the remote experiment id changes. On the first check,
      /// a player who already has tutorial progress or a bought bike is taken out of the test and
      /// reported as "default_old". For example, an existing player who first sees id "B": the
      /// stored id is "not_set", so the ids differ, the player is not yet checked and counts as
      /// valid. The test is switched off and "SegmentId_default_old" is sent. A brand-new player in
      /// the same case sends "SegmentId_B". Later id changes leave the test flag as set before.
      /// </summary>
      public void CheckSegmentID()
      {
            const string id_default = "default";
            string segmentId = BxWrapper.Instance.GetStringProperty("experiment_id", id_default);
            string last_id = PlayerPrefs.GetString("last_experiment_id", "not_set");

            if (segmentId != last_id)
            {
                  bool checked_ = PlayerPrefs.GetInt("segment_id_checked", 0) == 1;
                  bool isValidUser = Configuration.Instance.GetTutorialState() != Configuration.eTutorialState.None || MyStore.Instance.GetAnyBikeBought();
                  bool stillInTest = PlayerPrefs.GetInt("test_ab_active", 1) == 1;
                  if (!checked_ && isValidUser)
                  {
                        //Turn off test 
                        PlayerPrefs.SetInt("test_ab_active", 0);
                        stillInTest = false;
                  }
                  // Marks the one-time check as done, so later id changes never turn the test off.
                  PlayerPrefs.SetInt("segment_id_checked", 1);
                  // Stores the remote id, so the event goes out again only when that id changes.
                  PlayerPrefs.SetString("last_experiment_id", segmentId);

                  if (!stillInTest)
                        segmentId = "default_old";

                  FirebaseManager.Instance.Analytics.SendEvent("SegmentId_" + segmentId);
                  if (Main.Instance.DebugTools) Debug.Log("SendEvent Segment ID " + segmentId);
            }
      }
}
