/*
 * Runs one in-game session. A coroutine waits for the GUI, lightmap and weather singletons, resets
 * the per-run flags, spawns the player bike and either an AI bike or ghost opponents, then
 * initializes the checkpoint, road, traffic and camera. Update then drives the countdown. Once
 * play is active it counts time down in endless modes or up in races, and decides end, revive or
 * win from the collision flag, the timer and the finish flags that onCheckpoint and
 * onOpponentFinishRace set. setGameState makes every state change and tells GuiManager whether
 * scaled time should run, and FinishGame routes restarts and exits through demo bookkeeping, coin
 * saving and analytics.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using classnames.EventNames;
using InGameItems;

/// <summary>
/// Other scripts reach this controller through Instance, and the GUI calls the public methods
/// (setRevive, setSurrender, backFromPause, goRestart, goMainMenu) to steer the session.
/// </summary>
public class Game : MonoBehaviour
{
    /// <summary>
    /// Cached by the Instance getter, which fills it on first use.
    /// </summary>
    private static Game _instance;

    [SerializeField]
    private float _checkpointDistanceIncrementMultiplicator = 1.5f;

    [SerializeField]
    public eIALevel _IARaceLevel;

    [SerializeField]
    private int _checkpointIACarsIncrement = 2;

    [SerializeField]
    private float InitialTime;

    [SerializeField]
    private bool _nightMode;

    [SerializeField]
    private Checkpoint _checkpoint;

    /// <summary>
    /// Counts down in endless modes and is clamped at 0. In races it counts up from 0, and the
    /// finish times are snapshots of it.
    /// </summary>
    [SerializeField]
    private float _timer = 0f;

    /// <summary>
    /// Unscaled seconds per countdown step. With the 4 steps set in setCountDown and the default
    /// 0.5, the countdown lasts 2 seconds.
    /// </summary>
    [SerializeField]
    private float _countDownMaxTimer = 0.5f;

    [SerializeField]
    private int _CollisionMinVelocity = 80;

    /// <summary>
    /// Seconds iWaitEnd waits after the end state before saving and showing the game-over GUI.
    /// </summary>
    [SerializeField]
    private int _gameoverDelay = 2;

    [SerializeField]
    private BikeSpawner _BikeSpawner;

    [SerializeField]
    private IACarSpawner _IACarSpawner;

    [SerializeField]
    private RoadSpawner _roadSpawner;

    /// <summary>
    /// Captured when a crash or timeout offers a revive, so that Revive can respawn the bike at the
    /// same spot.
    /// </summary>
    private Vector3 _lastIngamePlayerPosition = Vector3.zero;

    /// <summary>
    /// Race length used when not in story mode.
    /// </summary>
    private const int _RaceDistance = 3000;
    /// <summary>
    /// Checkpoint spacing used for endless modes outside story mode.
    /// </summary>
    private const int _CheckpointDistance = 500;
    /// <summary>
    /// Distance handed to _checkpoint.Init, taken from the story level or from one of the two
    /// constants above.
    /// </summary>
    private int _distanciaCheckpoint;

    private GameObject _playerBike;
    private CarController _playerBikeController;
    private List<CarController> _OpponentBikeControllers;


    /// <summary>
    /// Stays at its default value until setCountDown switches it to countdown during iInit.
    /// </summary>
    private eGameState _gameState;
    private bool _gameFinished = false;
    /// <summary>
    /// Latched true the first time Update judges the race won, so the win messages are broadcast
    /// only once.
    /// </summary>
    private bool _winRace = false;
    /// <summary>
    /// Set by onCheckpoint (or setSurrender). In races it means the player crossed the finish; in
    /// endless story runs it means the level target was reached.
    /// </summary>
    private bool _finishRacePlayer = false;
    private bool _finishRaceOpponent = false;

    private float _finishRacePlayerTime = 0f;
    private float _finishRaceTimeOpponent = 0f;

    /// <summary>
    /// Guards SavePlayerGameInfo so that coins are paid only once per run. iInit resets it for each
    /// restart.
    /// </summary>
    private bool _saved;

    private bool _drunkDriverNotice = false;

    private int _countDownCount = 0;
    private float _countDownTime = 0f;

    private UiCountDown _UiCountDown;
    private CameraController _camera;
    private BikeRaceInfoController _bikeRaceInfoController;
    private bool _ingameActive;
    /// <summary>
    /// False during the first (demo) race. While false, a fixed bike is used, revive is skipped and
    /// the end flow returns to the menu without saving.
    /// </summary>
    private bool _DemoRaceFinished;

    /// <summary>
    /// Makes sure only one LevelComplete or LevelDie analytics call is sent per race run.
    /// </summary>
    private bool _levelDieEventSended = false;
    
    private SGameMode _GameModeConfig;

    /// <summary>
    /// Keeps Update idle until iInit has spawned everything, because Update dereferences the player
    /// controller.
    /// </summary>
    private bool initialized = false;

    /// <summary>
    /// Lazily finds the scene's Game. It returns null if no Game exists in the scene.
    /// </summary>
    public static Game Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Game>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The checkpoint listener is registered here and removed in OnDestroy. The opponent list is
    /// created once and only cleared on each restart.
    /// </summary>
    void Start ()
    {        
        SoundManager.Instance.setInGameMusic(true);
        
        GameMessenger.AddListener(GameMessageType.checkpoint, onCheckpoint);
        _OpponentBikeControllers = new List<CarController>();
        _bikeRaceInfoController = FindObjectOfType<BikeRaceInfoController>();

        Init();
    }

    /// <summary>
    /// Called from Start and from goRestart, so every step of iInit must tolerate running again in
    /// the same scene.
    /// </summary>
    private void Init()
    {
        StartCoroutine(iInit());
    }
    
    private System.Collections.IEnumerator iInit()
    {
        _GameModeConfig = Configuration.Instance.GameMode.GetGameMode();
        eBikeCategory cat = eBikeCategory.initial;
        
        _IARaceLevel = Configuration.Instance.GameMode.getIALevel();
        
        // Ghost-style races are passed to the weather configuration as a flag, presumably so
        // recorded runs keep their conditions.
        bool isRaceGhost = (GameModeConfig.Game == eGameMode.Race
                            && GameModeConfig.Race == eRaceMode.Quickmatch);

        bool isChallengePlay = (GameModeConfig.Game == eGameMode.Race
                                && GameModeConfig.Race == eRaceMode.RaceFBChallenge
                                && Main.Instance.GhostBikeManager.PlayChallenge);
        bool random = Configuration.Instance.Weather.GetWeatherRandomMode();
        bool endLess = (GameModeConfig.Game == eGameMode.TwoWay ||GameModeConfig.Game == eGameMode.OneWay); 
        // In random weather mode, night mode is reset before the weather and night values are read
        // back below.
        if (random)
        {
            Configuration.Instance.Weather.setNightMode(false, false, (isRaceGhost || isChallengePlay), random);
        }
        eWeather _weather = Configuration.Instance.Weather.getWeather(GameModeConfig.StoryMode,  (isRaceGhost || isChallengePlay), random);
        _nightMode = Configuration.Instance.Weather.getNightMode(GameModeConfig.StoryMode, (isRaceGhost || isChallengePlay), random); 

        // In endless modes the resolved weather and night values are written back to the
        // configuration.
        if (endLess)
        {
            Configuration.Instance.Weather.setWeather(_weather, false, true , false);
            Configuration.Instance.Weather.setNightMode(_nightMode, false, true, false); 
        }

        

        // wait for UI:
        while (GuiManager.Instance.WaitForIngameLoaded)
        {
            yield return null;
        }

        
        // Each loop yields one frame. initIngame is broadcast only after the GUI has loaded and
        // both the lightmap and weather singletons exist.
        while (LightmapReferences.Instance == null)
        {
	        yield return null;
        }
        
        while (WeatherController.Instance == null)
        {
	        yield return null;
        }
        
        GameMessenger.Broadcast(GameMessageType.initIngame);
        
        
        // Read again on every Init, so a restart picks up the flag that FinishGame sets after the
        // demo race.
        _DemoRaceFinished = Configuration.Instance.GameMode.GetDemoRaceFinished();
        
        // These session counters are bumped on every Init, restarts included.
        Configuration.Instance.GameMode.GamesPlayedInSession++;
		Configuration.Instance.GameMode.AddGamePlayed();
        Configuration.Instance.Pushiap.AddReviveRewardedPlayedTimes();


        _camera = Camera.main.GetComponent<CameraController>();


        // Reset here because goRestart reuses this object without reloading the scene.
        _gameFinished = false;
        _winRace = false;
        _finishRacePlayer = false;
        _finishRaceOpponent = false;
        _finishRacePlayerTime = 0f;
        _finishRaceTimeOpponent = 0f;
        _lastIngamePlayerPosition = Vector3.zero;

        _saved = false;

        _levelDieEventSended = false;

        GhostBike[] ghostbikes = null;

        
        if(GameModeConfig.Game == eGameMode.Race)
        {
            if(GameModeConfig.Race == eRaceMode.Quickmatch)
            {
                Configuration.Instance.GameMode.AddQuickMatchPlayed();
            }
        }
        
        

        
        // The timer must be set before setCountDown, because the countdown ends by switching to
        // play, which starts ticking it.
        setTimer();

        // UI:
        GuiManager.Instance.ChangeGui("UiHudQuest");
        GuiManager.Instance.AddGui("UiJoystick");
        
        // setCountDown puts the state into countdown, which adds the UiCountDown GUI that
        // setCountDown then looks up.
        FindObjectOfType<UiFadeout>().Init();
        setCountDown();

        // Bikes from a previous run are removed before the player and new opponents are spawned.
        _OpponentBikeControllers.Clear();
        _BikeSpawner.DestroyIABikes();


        // Player:
        setPlayerbike();

        // Enemy:
        if (GameModeConfig.Game == eGameMode.Race)
        {
       
            if(GameModeConfig.Race == eRaceMode.Quickmatch)
            {
                // A local challenge plays against exactly one ghost. Otherwise the manager
                // supplies the full ghost list.
                if(Main.Instance.GhostBikeManager.PlayChallengeLocal)
                {
                    ghostbikes = new GhostBike[1];
                    ghostbikes[0] = Main.Instance.GhostBikeManager.GetGhostBikeChallengeLocal();
                }
                else
                {
                    ghostbikes = Main.Instance.GhostBikeManager.GetGhostBikes();
                }
            }
            else if((GameModeConfig.Race == eRaceMode.RaceFBChallenge) && (Main.Instance.GhostBikeManager.PlayChallenge))
            {           
                ghostbikes = new GhostBike[1];           
                ghostbikes[0] = Main.Instance.GhostBikeManager.GetGhostBikeWebService();
            }

            

            // In training mode or in challenge sending mode IA is needed.
            if((GameModeConfig.Race == eRaceMode.RaceIA) ||
                (Main.Instance.GhostBikeManager.SendChallenge))
            {

                // Exactly one AI bike is spawned (argument 1), so the loop below touches only that
                // bike.
                _OpponentBikeControllers.Add( _BikeSpawner.SpawnIABike(1).GetComponent<CarController>());

                foreach(CarController car in _OpponentBikeControllers)
                {
                    car.Collider.enabled = false; //Desativamos la colision con los ias
                    
                    // When sending a challenge or saving a ghost file, the AI bike is deactivated
                    // but stays in the list, so index 0 is still valid for _roadSpawner and for
                    // the category below.
                    if((Main.Instance.GhostBikeManager.SendChallenge) || (Main.Instance.GhostBikeManager.SaveGhostFile))
                    {
                        car.enabled = false;
                        car.gameObject.SetActive(false);
                    }
                }

                if(Main.Instance.GhostBikeManager.SaveGhostFile)
                {
                     // Saving a ghost file reuses the recorded traffic seed. Otherwise the seed is
                     // a random integer from 0 to 99, because the integer Range excludes its
                     // maximum.
                     _IACarSpawner.TrafficSeed = Main.Instance.GhostBikeManager.GetRecordTrafficSeed();

                }
                else
                {
                    _IACarSpawner.TrafficSeed = UnityEngine.Random.Range(0, 100);                  
                }
            }
            else
            {
                // This branch needs ghostbikes to have been filled above; if it is still null,
                // Length throws. Ghost bikes take lanes 1, 2 and so on, and traffic uses the first
                // ghost's seed so it matches that ghost's recorded run.
                for(int i=0; i < ghostbikes.Length; i++)
                {
                    _OpponentBikeControllers.Add( _BikeSpawner.SpawnGhostBike(ghostbikes[i], i+1).GetComponent<CarController>());
                }

                 _IACarSpawner.TrafficSeed = ghostbikes[0].TrafficSeed;
            }

            if(GameModeConfig.StoryMode)
            {
                _distanciaCheckpoint = Main.Instance.StoryMode.GetStoryLevel().Distance;
            }
            else
            {
                _distanciaCheckpoint = _RaceDistance;
            
            }

            // The race checkpoint is given the opponents as well, so it can track them against the
            // distance.
            _checkpoint.Init(_distanciaCheckpoint, _playerBikeController, _OpponentBikeControllers);

            // The road spawner follows the first opponent as well as the player.
            _roadSpawner.IARaceBike = _OpponentBikeControllers[0].gameObject;
          

            if(Main.Instance.GhostBikeManager.RecordGhostBike)
            {
                Main.Instance.GhostBikeManager.InitRecord(_playerBike, _IACarSpawner.TrafficSeed);
            }

            // Traffic is built for the player's bike category while recording, and for the first
            // opponent's otherwise.
            if(Main.Instance.GhostBikeManager.RecordGhostBike)
            {
                cat = _playerBikeController.BikeCategory;
            }
            else
            {
                cat = _OpponentBikeControllers[0].BikeCategory;
            }
        

            _bikeRaceInfoController.Init(_checkpoint.Position);      
        }
        else
        {
            
            // In endless modes the race info is initialized before the checkpoint, the reverse of
            // the race branch order.
            _bikeRaceInfoController.Init(_checkpoint.Position);      
                                 
            if(GameModeConfig.StoryMode)
            {
                _distanciaCheckpoint = Main.Instance.StoryMode.GetStoryLevel().Distance;
            }
            else
            {
                _distanciaCheckpoint = _CheckpointDistance;
            }

		    _checkpoint.Init(_distanciaCheckpoint, _playerBikeController);
        }


        // These spawner and camera setups run after the mode branches, because they need the
        // player bike and the chosen category.
        _roadSpawner.PlayerBike = _playerBike;
        _roadSpawner.RaceMode = GameModeConfig.Game == eGameMode.Race;
        _roadSpawner.Init();
        _IACarSpawner.Init(_playerBikeController, GameModeConfig.Game, GameModeConfig.Race, cat);

        _camera.Init(_playerBikeController);
		
		FindObjectOfType<CurvyVariationOverTime>().Target= _playerBike;
	    FindObjectOfType<CurvyVariationOverTime>().Reset();
   
        // Set only after everything is wired, so Update cannot act on a half-initialized run.
        initialized = true;

        SendEventGameInit();
    }

    /// <summary>
    /// Races count up from 0. Endless story runs start from the level's time limit, and other
    /// endless runs start from InitialTime.
    /// </summary>
    void setTimer()
    {
		if(GameModeConfig.Game != eGameMode.Race)
		{
            if(GameModeConfig.StoryMode)
            {
                _timer = Main.Instance.StoryMode.GetStoryLevel().Time;
            } else {
                _timer = InitialTime;
            }
		}else{
			
			_timer = 0f;
		}
    }


    /// <summary>
    /// Picks the player's lane from the opponent count. For example, a quickmatch with 3 opponents
    /// puts the player in lane 4, a story race with 2 opponents gives lane 3, sending a challenge
    /// gives lane 1, and playing a challenge or RaceIA gives lane 2. Endless modes use lane 0.
    /// </summary>
    void setPlayerbike()
    {
        int lane=0;
        if(GameModeConfig.Game == eGameMode.Race)
        {
            if(GameModeConfig.StoryMode)
            {
              lane = Main.Instance.StoryMode.GetStoryLevel().RaceOpponentsCount + 1;
            }
            else if(GameModeConfig.Race == eRaceMode.Quickmatch)
            {
                lane = Configuration.Instance.GameMode.GetQuickmatchOpponentNumber() + 1;
            }
            else
            {
                if((GameModeConfig.Race == eRaceMode.RaceFBChallenge) && Main.Instance.GhostBikeManager.SendChallenge) lane = 1;
                if((GameModeConfig.Race == eRaceMode.RaceFBChallenge) && Main.Instance.GhostBikeManager.PlayChallenge) lane = 2;
                if(GameModeConfig.Race == eRaceMode.RaceIA) lane = 2;
            }
        }

        eBike bike;
        // The demo race always uses the fixed bike, whatever is configured.
        if(_DemoRaceFinished)
        {
            bike = Configuration.Instance.Bike.GetBike();
        }else
        {
            bike = eBike.BmwR1200;
        }
     
        _playerBike = _BikeSpawner.SpawnPlayerBike(bike, lane);
        _playerBikeController = _playerBike.GetComponent<CarController>();
    }




    /// <summary>
    /// Reached through setRevive. It spawns a new bike at the saved position and points the road
    /// spawner, checkpoint, traffic spawner, race info and camera at it. It then clears cars near
    /// the spawn point and the collision flag, and restarts the timer and the countdown.
    /// </summary>
    void Revive()
    {
        GuiManager.Instance.ChangeGui("UiHudQuest");
        GuiManager.Instance.AddGui("UiJoystick");

        _gameFinished = false;
        setTimer();
        
        setCountDown();

        eBike bike = Configuration.Instance.Bike.GetBike();
        _playerBike = _BikeSpawner.SpawnPlayerBike(bike, _lastIngamePlayerPosition);
        _playerBikeController = _playerBike.GetComponent<CarController>();
        _roadSpawner.PlayerBike = _playerBike;
        _checkpoint.PlayerBike = _playerBikeController;
        _IACarSpawner.SetPlayer(_playerBikeController);
        _IACarSpawner.DeleteNearCars(20);
        _IACarSpawner.SetNotCollided();
        _bikeRaceInfoController.Init(_checkpoint.Position);
        
        
        _camera.Init(_playerBikeController);
    }	

	/// <summary>
	/// In races, crossing the finish counts as finishing the demo and anything else counts as
	/// quitting. In endless modes, a timer at 0 or a crash counts as finishing.
	/// </summary>
	void SendEventDemoRaceFinished()
	{
		if(GameModeConfig.Game == eGameMode.Race){
			if(_finishRacePlayer)
            {
                FirebaseManager.Instance.Analytics.SendEvent("FinishDemoRace", "Time", _finishRacePlayerTime.ToString(), "Position", "pos " + GetPlayerPosition().ToString());
            }else{
                FirebaseManager.Instance.Analytics.SendEvent("QuitDemoRace", "Time", _timer.ToString());
            }
		}else{
			 if((_timer == 0f) || (_playerBikeController.Collided))
			{
				FirebaseManager.Instance.Analytics.SendEvent("FinishDemoRace", "Time", _finishRacePlayerTime.ToString(), "Position", "pos " + GetPlayerPosition().ToString());
			}else
			{
				FirebaseManager.Instance.Analytics.SendEvent("QuitDemoRace", "Time", _timer.ToString());
			}
		}

	}


    /// <summary>
    /// Sent from the end of iInit, so it fires again on every restart.
    /// </summary>
    void SendEventGameInit()
    {
        JPAnalyticsController.Instance.LevelStart(GameModeConfig.Game.ToString());
    
        if(!_DemoRaceFinished)
        {
            FirebaseManager.Instance.Analytics.SendEvent("StartedDemoRace");
        }

        if(GameModeConfig.StoryMode)
        {
            FirebaseManager.Instance.Analytics.SendEvent("StoryModeInit", "level", Main.Instance.StoryMode.GetStoryLevel().Level.ToString());
        }
        
    }

    /// <summary>
    /// Builds one analytics label per run, for example "storymode_level_3_status_win". Outside
    /// story mode it sends a per-mode Firebase event. Challenge races only get a label, and
    /// unlisted modes end with an empty label.
    /// </summary>
    void SendEventGameFinished()
    {
        string bike = Configuration.Instance.Bike.GetBike().ToString();
        string driver = Configuration.Instance.getDriverType().ToString();
        int coin = ScoresManager.Instance.Coins.Total;
        string difficulty = Configuration.Instance.GameMode.getIALevel().ToString();
        string quickmatchdifficulty = Configuration.Instance.GameMode.GetQuickmatchLevel().ToString();

        // Both start empty and are assigned in only one branch, so the += concatenations produce a
        // single label.
        string type = string.Empty;
        string gameType = string.Empty;

        if(GameModeConfig.StoryMode)
        {

            if(GameModeConfig.Game == eGameMode.Race)
            {
                if(_winRace)
                {
                    type = "win";
                }
                else
                {
                    type = "fail";
                }
            }
            else
            {
                if(_finishRacePlayer)
                {
                    type = "win";
                }
                else
                {
                    type = "fail";
                }
            }
            
            FirebaseManager.Instance.Analytics.SendEvent("StoryModeFinish", "level", Main.Instance.StoryMode.GetStoryLevel().Level.ToString(), "status", type);


            gameType = "storymode_level_" + Main.Instance.StoryMode.GetStoryLevel().Level + "_status_" + type;

        }
        else
        {
            switch(GameModeConfig.Game)
            {
    
                case eGameMode.OneWay:
                    gameType += "OneWay";
    
                    FirebaseManager.Instance.Analytics.SendEvent("OneWay", "bike", bike, "driver", driver, "coins", coin);
                    break;

                case eGameMode.TwoWay:

                    gameType += "TwoWay";

                    FirebaseManager.Instance.Analytics.SendEvent("TwoWay", "bike", bike, "driver", driver, "coins", coin);
                    break;

                case eGameMode.Race:
                
                    switch (GameModeConfig.Race)
                    {            

                        case eRaceMode.RaceIA:

                            gameType += "Training";

                            FirebaseManager.Instance.Analytics.SendEvent("Training", "difficulty", difficulty, "bike", bike, "driver", driver, "coins", coin);
                            break;
                    
                        case eRaceMode.Quickmatch:
                    
                            FirebaseManager.Instance.Analytics.SendEvent("Quickmatch", "difficulty", quickmatchdifficulty, "bike", bike, "driver", driver, "coins", coin);
                            gameType += "Quickmatch";
                            break;
                    
                        case eRaceMode.RaceFBChallenge:

                            gameType += "Challenge";
                            
                            break;

                        default:
                            break;
                    }
    
                    break;

                    default:
                        break;
            }

        }
        JPAnalyticsController.Instance.LevelComplete(gameType);
                    
    }


    /// <summary>
    /// Mirrors the registration in Start, so that messages after destruction do not reach this
    /// object.
    /// </summary>
    void OnDestroy()
    {
        GameMessenger.RemoveListener(GameMessageType.checkpoint, onCheckpoint);
    }

    /// <summary>
    /// Pays floor(total coins × IAP multiplier) once per run; for example, 135 coins × 1.5 = 202.5
    /// pays 202. A story level is marked finished only on a race win, or in endless mode when the
    /// target was reached.
    /// </summary>
    void SavePlayerGameInfo()
    {
        if(!_saved)
        {
            _saved = true;

            int coins = Mathf.FloorToInt(ScoresManager.Instance.Coins.Total * ScoresManager.Instance.MultiplicadorCoinsIAP);

            MyStore.Instance.GiveCoins(coins, eCurrency.coin1); 

            if(GameModeConfig.StoryMode)
            {
                if(GameModeConfig.Game == eGameMode.Race)
                {
                    if(_winRace)
                    {
                        Main.Instance.StoryMode.SetLevelStateFinished();
                    }
                }
                else
                {
                    if(_finishRacePlayer)
                    {
                        Main.Instance.StoryMode.SetLevelStateFinished();
                    }
                }
            }
        }
    }



    /// <summary>
    /// Uses unscaled time because setGameState stops scaled time during the countdown. Starting
    /// from 4, each 0.5 s step lowers the count to 3, 2, 1 and then 0; at 0 it switches to play and
    /// removes the countdown GUI. The clamp to 0 makes the equality test hit exactly.
    /// </summary>
    private void updateCountDown()
    {
        if (_countDownCount > 0)
        {
            _countDownTime -= Time.unscaledDeltaTime;
            if (_countDownTime < 0f)
            {
                _countDownTime = 0f;
            }
            if (_countDownTime == 0f)
            {
                _countDownTime = _countDownMaxTimer;
                _countDownCount--;
                _UiCountDown.setCount(_countDownCount);
            }
            if (_countDownCount == 0)
            {
                setGameState(eGameState.play);
                
                GuiManager.Instance.DestroyGui("UiCountDown");
            }
        }
    }

    /// <summary>
    /// The countdown is never active. In story mode, pause is inactive too. Outside story mode,
    /// pause keeps the run active in races other than RaceIA, so those races keep running behind
    /// the options screen.
    /// </summary>
    private bool GetIngameActive()
    {
        bool isActive = false;

        if(_gameState != eGameState.countdown)
        {
            if(GameModeConfig.StoryMode)
            {
                if(_gameState != eGameState.pause)
                {
                    isActive = true;
                }
            }
            else
            {
                if((_gameState != eGameState.pause) || (_gameState == eGameState.pause && GameModeConfig.Game == eGameMode.Race && GameModeConfig.Race != eRaceMode.RaceIA))
                {
                    isActive = true;
                }
            }
        }

        return isActive;
    }

    /// <summary>
    /// Endless modes end on a crash, on timeout or on reaching the target. Races end when the
    /// player finishes or crashes. Outside active play, only the countdown is advanced.
    /// </summary>
    void Update()
    {
        if(initialized)
        {
            _ingameActive = GetIngameActive();

            if(_ingameActive)
            {
                // TIMER:
                if(GameModeConfig.Game != eGameMode.Race)
                {
                    // Scaled time, so it stops whenever setGameState turns the time scale off.
                    _timer -= Time.deltaTime;
                    if (_timer < 0f) {
                        _timer = 0f;
                    }

                    if (_playerBikeController.Collided || _timer == 0f || _finishRacePlayer) {
                        if(!_gameFinished)
                        {
                            _gameFinished = true;

                            // In the demo race, or when the target was reached, the run ends
                            // directly. Otherwise a crash or timeout stores the position and
                            // offers a revive, and Revive clears _gameFinished so this check can
                            // fire again.
                            if(!_DemoRaceFinished || _finishRacePlayer)
                            {
                                if(GameModeConfig.StoryMode)
                                {
                                    GameMessenger.Broadcast(GameMessageType.finishStoryLevel);
                                }
                                Game.Instance.setGameState(eGameState.end);
                            }
                            else
                            {
                                _lastIngamePlayerPosition = _playerBike.transform.position;

                                if(_gameState != eGameState.end)
                                {
                                    setGameState(eGameState.showrevive);
                                }

                                _playerBikeController.Finish = true;
                            }

                        }
                    }
                }
                else
                {
                    _timer += Time.deltaTime;

                    // Decided once thanks to _winRace. The player wins if the opponent has not
                    // finished, or finished later; for example, player 61.2 s against opponent
                    // 63.0 s is a win. After the first frame, repeated setGameState(end) calls are
                    // no-ops because the state no longer changes.
                    if (_finishRacePlayer && !_winRace)
                    {
                        if((!_finishRaceOpponent) || ( _finishRacePlayerTime < _finishRaceTimeOpponent)) 
                        {
                            GameMessenger.Broadcast(GameMessageType.winrace);

                            if(_nightMode)
                            {
                                GameMessenger.Broadcast(GameMessageType.winnightrace);
                            }

                            _winRace = true;
                            
                            if(GameModeConfig.StoryMode)
                            {
                                GameMessenger.Broadcast(GameMessageType.finishStoryLevel);
                            }

                            if(!_levelDieEventSended)
                            {
                                _levelDieEventSended = true;
                                JPAnalyticsController.Instance.LevelComplete(GameModeConfig.Game.ToString());
                            }
                        } else {
                            if(!_levelDieEventSended)
                            {
                                _levelDieEventSended = true;                            
                                JPAnalyticsController.Instance.LevelDie(GameModeConfig.Game.ToString());
                            }
                        }

                        setGameState(eGameState.end);
                    }
                
                    // A crash in a race ends it immediately, with no revive path.
                    if(_playerBikeController.Collided)
                    {
                        if(!_levelDieEventSended)
                        {
                            _levelDieEventSended = true;
                            JPAnalyticsController.Instance.LevelDie(GameModeConfig.Game.ToString());
                        }
                        setGameState(eGameState.end);
                        _playerBikeController.Finish = true;
                    }
                }
            } else {
                // Sound is stopped on each countdown frame. setGameState turns it back on when
                // play starts.
                if(getGameState() == eGameState.countdown)
                {
                    SoundManager.Instance.stopAllSound();
                    updateCountDown();
                }
            }
        }
    }


    /// <summary>
    /// In non-story endless modes, a checkpoint extends the timer by InitialTime. In story or race
    /// modes it acts as the finish line, and it only counts as finished while the timer is above 0,
    /// so an endless story timer that already hit 0 does not count.
    /// </summary>
    void onCheckpoint()
    {
		if(GameModeConfig.Game != eGameMode.Race && !GameModeConfig.StoryMode)
		{
			float checkpointTime = InitialTime;
			
			if ( checkpointTime > 0f)
            {
                _timer += checkpointTime;
            }
		}
        else
        {
            _playerBikeController.Finish = true;
            if(_timer > 0f)
            {
                _finishRacePlayer = true;
                _finishRacePlayerTime = _timer;
            }

        }
    }

    /// <summary>
    /// Records only the first opponent's finish, using the current race timer, so it can be
    /// compared with the player's time in Update.
    /// </summary>
    public void onOpponentFinishRace()
    {
        if(!_finishRaceOpponent)
        {
            if(GameModeConfig.Game == eGameMode.Race)
            {
                _finishRaceTimeOpponent = Timer;
                _finishRaceOpponent = true;
            }
        }
    }


    /// <summary>
    /// //GameState
    /// </summary>
    /// <param name="pState"></param>
    public void setGameState(eGameState pState)
    {
        // Acts only on a real change, so calling it again with the current state triggers no GUI,
        // sound or coroutine work. Every change updates the time scale at the end.
        eGameState previous = _gameState;

        if(previous != pState)
        {
            _gameState = pState;

            if(pState == eGameState.showrevive)
            {
                StartCoroutine(iWaitRevive());
            }

            if (pState == eGameState.countdown)
            {
                    SoundManager.Instance.playAllSound();
                    GuiManager.Instance.AddGui("UiCountDown");
            }

            if (pState == eGameState.play)
            {
                SoundManager.Instance.playAllSound();
            }

            if (pState == eGameState.pause)
            {
                GuiManager.Instance.ChangeGui("UiGameOptions");
                SoundManager.Instance.stopAllSound();
            }


            // The end state broadcasts endIngame and starts the delayed game-over sequence.
            if (pState == eGameState.end)
            {
                float posZ = 0f;
                IACarController[] cars = FindObjectsOfType<IACarController>();
                foreach (IACarController c in cars)
                {
                    if(c.transform.position.z > posZ)
                    {
                        posZ = c.transform.position.z;
                    }
                }

                GameMessenger.Broadcast(GameMessageType.endIngame);

                StartCoroutine(iWaitEnd());

            }

            // Scaled time runs only while GetIngameActive is true, so it stops during the
            // countdown and during most pauses.
            GuiManager.Instance.SetTimeScale(GetIngameActive());
        }
    }

    /// <summary>
    /// Shows the finish screen, then adds the revive offer after 2 seconds of scaled time.
    /// </summary>
    private System.Collections.IEnumerator iWaitRevive()
    {
        GuiManager.Instance.ChangeGui("UiFinishGame");
        yield return new WaitForSeconds(2f);
        GuiManager.Instance.AddGui("UiRevive");
    }

    /// <summary>
    /// The finish GUI is shown only if it is not already on screen. After the delay, a normal run
    /// saves coins, reports the score and updates the high score. In the demo race, it returns to
    /// the menu without saving.
    /// </summary>
    private System.Collections.IEnumerator iWaitEnd()
    {
        if(FindObjectOfType<UiFinishGame>() == null)
        {
            GuiManager.Instance.ChangeGui("UiFinishGame");
        }

        yield return new WaitForSeconds((float)_gameoverDelay);

        if(_DemoRaceFinished)
        {
            SavePlayerGameInfo();
            Configuration.Instance.PushRate.addGamePlayed();


            int score = ScoresManager.Instance.Score.Total;
            Configuration.Instance.Scores.reportScore(score);

            if (score > Configuration.Instance.Scores.getHighScore())
            {
                Configuration.Instance.Scores.setHighScore(score);
            }

            GuiManager.Instance.ChangeGui("UiGameOver");
        }
        else
        {
            goMainMenu(false);
        }
    }
  

    public GameObject getPlayerBike()
    {
        return _playerBike;
    }

    public bool getWinRace()
    {
        return _winRace;
    }

    public bool getFinishRace()
    {
        return _finishRacePlayer;
    }

    public float getFinishRaceTime()
    {
        return _finishRacePlayerTime;
    }

    public bool getGameFinished()
    {
        return _gameFinished;
    }

    public eGameState getGameState()
    {
        return _gameState;
    }

    public float Timer{ get { return _timer; } }

    public bool NightMode{ get { return _nightMode; } }

    public Checkpoint Checkpoint{ get { return _checkpoint; } }

    public float CheckpointDistanceIncrementMultiplicator{ get { return _checkpointDistanceIncrementMultiplicator; } }

    public int CheckpointIACarsIncrement{ get { return _checkpointIACarsIncrement; } }

    public int CollisionMinVelocity{ get { return _CollisionMinVelocity; } }

    /// <summary>
    /// Valid only after iInit has assigned _camera.
    /// </summary>
    public GameObject MirrorCamera{ get { return _camera.MirrorCamera; } }

    public bool IngameActive{ get {return _ingameActive; }} 

    public SGameMode GameModeConfig{ get {return _GameModeConfig; } }

    public List<BikeRaceInfo> GetBikeRaceInfo()
    {
        return _bikeRaceInfoController.GetBikeRaceInfo();
    }

    public CarController getPlayerBikeController(){ return _playerBikeController; }

    public List<CarController> getOpponentBikeController(){ return _OpponentBikeControllers; }

    public List<BikeRaceInfo> GetPositionsTable()
    {
        return _bikeRaceInfoController.GetBikeRaceInfo();
    }

    /// <summary>
    /// Scans the race info and returns the position of the last entry marked as the player, or 0 if
    /// there is none.
    /// </summary>
    public int GetPlayerPosition()
    {
        int position=0;

        for(int i=0; i < _bikeRaceInfoController.GetBikeRaceInfo().Count; i++)
        {
            if(_bikeRaceInfoController.GetBikeRaceInfo()[i].IsPlayer )
            {
                position = _bikeRaceInfoController.GetBikeRaceInfo()[i].Position;
            }
        }

        return position; 
    }
    
    /// <summary>
    /// The state is set first because entering countdown adds the UiCountDown GUI that is looked up
    /// next. If the state is already countdown, the GUI is not re-added.
    /// </summary>
    private void setCountDown()
    {
        setGameState(eGameState.countdown);
        _UiCountDown = FindObjectOfType<UiCountDown>();
        _countDownTime = _countDownMaxTimer;
        _countDownCount = 4;

    }
    /// <summary>
    /// When the app goes to the background, the game pauses only from play or countdown, leaving
    /// end or revive screens alone.
    /// </summary>
    private void OnApplicationPause (bool pauseStatus)
    {
        if (pauseStatus)
        {
            if (getGameState() == eGameState.play || getGameState() == eGameState.countdown) {
                setGameState(eGameState.pause);
            }
        }
    }

    //PUBLIC METHODS
    public void setRevive()
    {
        Revive();
    }

	/// <summary>
	/// Marks the opponent as finished at time 0, so Update's player-time &lt; 0 test cannot succeed
	/// and the run ends as a loss. Switching to play makes Update active so it can resolve that.
	/// </summary>
	public void setSurrender()
	{
		_finishRaceTimeOpponent = 0f;
        _finishRaceOpponent = true;
        _playerBikeController.Finish = true;
        _finishRacePlayer = true;
        setGameState(eGameState.play);
	}
	
	
    /// <summary>
    /// Online-style races resume immediately. RaceIA and endless modes restart the countdown first.
    /// </summary>
    public void backFromPause()
    {
		// UI:
        GuiManager.Instance.AddGui("UiHudQuest");
        GuiManager.Instance.AddGui("UiJoystick");
        
		if(GameModeConfig.Game == eGameMode.Race)
        {
            if(GameModeConfig.Race != eRaceMode.RaceIA)
            {
            	setGameState(eGameState.play);
            }else{
        		setCountDown();
            }
		}else
		{
        	setCountDown();
		}
    }
    
    
    /// <summary>
    /// The first call after the demo race records the demo as done, makes motorcycle selection the
    /// first menu screen and sends the demo analytics, before any coins are saved.
    /// </summary>
    private void FinishGame(bool save)
    {
        if(!_DemoRaceFinished)
        {
            _DemoRaceFinished = true;
            Configuration.Instance.GameMode.SetDemoRaceFinished();
            GuiManager.Instance.FirstGui = "UiMotoSelection";
                
            SendEventDemoRaceFinished();
        }

        if(save)
        {
            SavePlayerGameInfo();
        }

        GameMessenger.Broadcast(GameMessageType.endIngame);
        
        SendEventGameFinished();
    }

    /// <summary>
    /// Restarts inside the same scene by running iInit again after the finish bookkeeping.
    /// </summary>
    public void goRestart(bool save = true)
    {
        FinishGame(save);
        Init();
    }


    /// <summary>
    /// Finishes the run, turns off in-game music, flags the menu as coming from a game and loads
    /// the menu scene.
    /// </summary>
    public void goMainMenu(bool save = true)
    {
        FinishGame(save);

        SoundManager.Instance.setInGameMusic(false);
        GuiManager.Instance.FromIngame = true;
        GuiManager.Instance.LoadScene(eScenes.SceneMenu);
		FindObjectOfType<CurvyVariationOverTime>().Reset();
    }
}
