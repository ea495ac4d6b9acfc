/*
 * Shows and edits the run settings on the map menu: opponent level for races, endless direction
 * for the other modes, day or night, and weather. LoadOptions copies the current values from
 * Configuration into private fields. Each button handler steps one of those fields, writes it back
 * to Configuration and then calls ShowOptions, which toggles one indicator object per option using
 * only the cached fields. The reward text is derived from the opponent level by SetCoins, so
 * SetCoins has to run before ShowOptions whenever the level changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiMenuMap_Panel_Configurations : MonoBehaviour {

    /// <summary>
    /// Indicator objects for each option; in every group ShowOptions activates the one that matches
    /// the cached value and hides the rest.
    /// </summary>
    [SerializeField] private GameObject _IaLevels_group;
    [SerializeField] private GameObject _IaLevels_Easy;
    [SerializeField] private GameObject _IaLevels_Normal;
    [SerializeField] private GameObject _IaLevels_Hard;
    [SerializeField] private GameObject _IaLevels_Extreme;
    [SerializeField] private Text _IaLevels_Coins;


    [SerializeField] private GameObject _EndlessType_group;
    [SerializeField] private GameObject _EndlessType_OneWay;
    [SerializeField] private GameObject _EndlessType_TwoWay;

    [SerializeField] private GameObject _Day;
    [SerializeField] private GameObject _Night;

    [SerializeField] private GameObject _weather_Clear;
    [SerializeField] private GameObject _weather_Fog;
    [SerializeField] private GameObject _weather_Snow;
    [SerializeField] private GameObject _weather_Storm;


    /// <summary>
    /// Cached copies of Configuration values, read in LoadOptions and kept in step by each handler;
    /// ShowOptions reads these rather than Configuration.
    /// </summary>
    private eIALevel _currentIalevel;

    /// <summary>
    /// Reward shown for the current opponent level, recomputed by SetCoins.
    /// </summary>
    private int _coins;

    private bool _currentNight;
    private eWeather _currentWeather;

    private eGameMode _currentGameMode;


    // Use this for initialization
    void Start () {
        // Loading in Start fills the caches before any button handler can step them.
        LoadOptions();
    }

    // Update is called once per frame
    void Update () {
    }

    public void Hide(){
        this.gameObject.SetActive(false);
    }
    public void LoadOptions(){
        // Reactivates the panel, so LoadOptions is also how the panel is shown again after Hide.
        this.gameObject.SetActive(true);

        SGameMode GM = Configuration.Instance.GameMode.GetGameMode();
        _currentGameMode = GM.Game;

       
        _currentIalevel = Configuration.Instance.GameMode.getIALevel();

        _currentNight = Configuration.Instance.Weather.getNightMode();
        _currentWeather = Configuration.Instance.Weather.getWeather();

        SetCoins();

        ShowOptions();
    }

    private void SetCoins(){
        // Stays zero for a level not handled below, which makes the displayed reward 0.
        float baseCoins = 0;

        switch (_currentIalevel) {
            case eIALevel.Easy:
                baseCoins = ScoresManager.Instance.BaseScoreWinRaceBasic;
                break;
            case eIALevel.Normal:
                baseCoins = ScoresManager.Instance.BaseScoreWinRaceMedium;
                break;
            case eIALevel.Hard:
                baseCoins = ScoresManager.Instance.BaseScoreWinRaceHard;
                break;
            case eIALevel.Extreme:
                baseCoins = ScoresManager.Instance.BaseScoreWinRaceExtreme;
                break;
            default:
                break;
        }

        // The scaled value is rounded down: with a base of 150, a coefficient of 0.5 gives 75, and
        // a coefficient of 0.75 gives 112 because 112.5 is floored.
        _coins = Mathf.FloorToInt(baseCoins * ScoresManager.Instance.CoeficienteScoreCoins);
    }

    private void ShowOptions(){
        
        // The level group appears only for races, but the level indicators inside it are set
        // whatever the mode.
        _IaLevels_group.SetActive(_currentGameMode == eGameMode.Race);
        _IaLevels_Easy.SetActive(_currentIalevel == eIALevel.Easy);
        _IaLevels_Normal.SetActive(_currentIalevel == eIALevel.Normal);
        _IaLevels_Hard.SetActive(_currentIalevel == eIALevel.Hard);
        _IaLevels_Extreme.SetActive(_currentIalevel == eIALevel.Extreme);
        _IaLevels_Coins.text = _coins.ToString();
        
        _Day.SetActive(!_currentNight);
        _Night.SetActive(_currentNight);

        _weather_Clear.SetActive(_currentWeather == eWeather.cleared);
        _weather_Fog.SetActive(_currentWeather == eWeather.fog);
        _weather_Snow.SetActive(_currentWeather == eWeather.snow);
        _weather_Storm.SetActive(_currentWeather == eWeather.storm);

		// This group is the complement of the level group, so exactly one of the two groups is
		// visible.
		_EndlessType_group.SetActive(_currentGameMode != eGameMode.Race);
		_EndlessType_OneWay.SetActive(_currentGameMode == eGameMode.OneWay);
		_EndlessType_TwoWay.SetActive(_currentGameMode == eGameMode.TwoWay);
	}

    //BUTTONS

    public void OnIALevelNext(){
        // Steps forward through Easy, Normal, Hard and Extreme, then wraps from Extreme to Easy;
        // an unlisted value is left unchanged but is still saved.
        switch (_currentIalevel) {
            case eIALevel.Easy:
                _currentIalevel = eIALevel.Normal;
                break;
            case eIALevel.Normal:
                _currentIalevel = eIALevel.Hard;
                break;
            case eIALevel.Hard:
                _currentIalevel = eIALevel.Extreme;
                break;
            case eIALevel.Extreme:
                _currentIalevel = eIALevel.Easy;
                break;
            default:
                break;
        }
        Configuration.Instance.GameMode.setIALevel(_currentIalevel);

        // The reward depends on the level, so it is recomputed before the refresh.
        SetCoins();

        ShowOptions();
    }

    public void OnIALevelPrev() {
        // Reverse of OnIALevelNext: Easy wraps to Extreme, then Hard, Normal and back to Easy.
        switch (_currentIalevel) {
            case eIALevel.Easy:
                _currentIalevel = eIALevel.Extreme;
                break;
            case eIALevel.Extreme:
                _currentIalevel = eIALevel.Hard;
                break;
            case eIALevel.Hard:
                _currentIalevel = eIALevel.Normal;
                break;
            case eIALevel.Normal:
                _currentIalevel = eIALevel.Easy;
                break;
            default:
                break;
        }
        Configuration.Instance.GameMode.setIALevel(_currentIalevel);

        SetCoins();

        ShowOptions();
    }
    public void OnDayNightNext() {
        // Only the day and night indicators depend on this value, so the reward is not recomputed
        // here.
        _currentNight = !_currentNight;
        Configuration.Instance.Weather.setNightMode(_currentNight);

        ShowOptions();
    }
	
	public void OnEndlesstNext() {
		// OneWay becomes TwoWay, and any other mode, including Race, becomes OneWay.
		_currentGameMode = _currentGameMode == eGameMode.OneWay ? eGameMode.TwoWay : eGameMode.OneWay;
		Configuration.Instance.GameMode.setGameMode(_currentGameMode);
		// Stores 0 under this key when TwoWay is chosen and 1 for OneWay, next to the
		// Configuration setting.
		PlayerPrefs.SetInt("menumap_endless_twoway",_currentGameMode == eGameMode.TwoWay ? 0 : 1);

		ShowOptions();
	}

	public void OnWeatherPrev() {
        // Cycles cleared, snow, storm, fog and back to cleared, which is the exact reverse of the
        // order in OnWeatherNext.
        switch (_currentWeather) {
            case eWeather.snow:
                _currentWeather = eWeather.storm;
                break;
            case eWeather.storm:
                _currentWeather = eWeather.fog;
                break;
            case eWeather.fog:
                _currentWeather = eWeather.cleared;
                break;
            case eWeather.cleared:
                _currentWeather = eWeather.snow;
                break;
            default:
                break;
        }
        Configuration.Instance.Weather.setWeather(_currentWeather);

        ShowOptions();
    }
    public void OnWeatherNext() {
        // Cycles cleared, fog, storm, snow and back to cleared; an unlisted value is kept as it
        // is.
        switch (_currentWeather) {
            case eWeather.cleared:
                _currentWeather = eWeather.fog;
                break;
            case eWeather.fog:
                _currentWeather = eWeather.storm;
                break;
            case eWeather.storm:
                _currentWeather = eWeather.snow;
                break;
            case eWeather.snow:
                _currentWeather = eWeather.cleared;
                break;
            default:
                break;
        }
        Configuration.Instance.Weather.setWeather(_currentWeather);

        ShowOptions();
    }
}
