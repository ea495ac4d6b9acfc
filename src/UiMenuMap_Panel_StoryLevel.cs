/*
 * Fills the story level panel from one StoryModeLevel and pushes that level's settings into
 * Configuration. SetValues hides the configuration panel, shows this one, and writes the level's
 * weather, night mode and game mode. For race levels it also sets Quickmatch and asks
 * GhostBikeManager for the opponents. It then writes the level's numbers into the text fields and
 * lights one indicator per group for time of day, weather, opponent category and road type.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiMenuMap_Panel_StoryLevel : MonoBehaviour {
        
    /// <summary>
    /// SetValues hides this panel, so the editable configuration panel and this fixed level panel
    /// are never shown together.
    /// </summary>
    [SerializeField]
    private UiMenuMap_Panel_Configurations _Panel_Configurations;


    [SerializeField] private Text _textDistanceMts;
    [SerializeField] private Text _textTime;
    [SerializeField] private Text _textOpponents;
    [SerializeField] private Text _textReward;


    [SerializeField] private GameObject _weatherDay;
    [SerializeField] private GameObject _weatherNight;

    [SerializeField] private GameObject _weatherClear;
    [SerializeField] private GameObject _weatherSnow;
    [SerializeField] private GameObject _weatherFog;
    [SerializeField] private GameObject _weatherStorm;

    [SerializeField] private GameObject _difficultyLevel1;
    [SerializeField] private GameObject _difficultyLevel2;
    [SerializeField] private GameObject _difficultyLevel3;
    
    [SerializeField] private GameObject _imgBosque;
    [SerializeField] private GameObject _imgCiudad;
    [SerializeField] private GameObject _imgCampo;
    [SerializeField] private GameObject _imgCanyon;
    [SerializeField] private GameObject _imgTokio;

    [SerializeField] private GameObject _Time;
    [SerializeField] private GameObject _Opponents;

    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame

    void Update () {
    }

    public void SetValues(StoryModeLevel level) {
        _Panel_Configurations.Hide();
        gameObject.SetActive(true);

        Configuration.Instance.Weather.setWeather(level.Weather, true);
        Configuration.Instance.Weather.setNightMode(level.Night, true);
        Configuration.Instance.GameMode.setGameMode(level.GameMode);

        // Race levels show the opponent row and hide the time row, and other levels do the
        // reverse; opponents are requested with the level's count, category and time.
        if(level.GameMode == eGameMode.Race){
            Configuration.Instance.GameMode.setRaceMode(eRaceMode.Quickmatch);
            Main.Instance.GhostBikeManager.GetGhostBikes(level.RaceOpponentsCount, level.RaceOpponentsCategory, level.Time);
            _Time.SetActive(false);
            _Opponents.SetActive(true);
        }
        else{
            _Time.SetActive(true);
            _Opponents.SetActive(false);

        }
        // All four texts are written whatever the mode, so a hidden row still holds the level's
        // value.
        _textDistanceMts.text = level.Distance.ToString();
        _textTime.text = level.Time.ToString();
        _textReward.text = level.Reward.ToString();
        _textOpponents.text = level.RaceOpponentsCount.ToString();

        _weatherDay.SetActive(!level.Night);
        _weatherNight.SetActive(level.Night);

        _weatherClear.SetActive(level.Weather == eWeather.cleared);
        _weatherFog.SetActive(level.Weather == eWeather.fog);
        _weatherSnow.SetActive(level.Weather == eWeather.snow);
        _weatherStorm.SetActive(level.Weather == eWeather.storm);

        // Bronze, silver and gold map to difficulty indicators 1 to 3; any other category leaves
        // all three hidden.
        _difficultyLevel1.SetActive(level.RaceOpponentsCategory == eBikeCategory.bronze);
        _difficultyLevel2.SetActive(level.RaceOpponentsCategory == eBikeCategory.silver);
        _difficultyLevel3.SetActive(level.RaceOpponentsCategory == eBikeCategory.gold);

        // One image per road type; a road type not listed here hides every image.
        _imgBosque.SetActive(level.RoadType == eRoadType.bosque);
        _imgCampo.SetActive(level.RoadType == eRoadType.campo);
        _imgCanyon.SetActive(level.RoadType == eRoadType.canyon);
        _imgCiudad.SetActive(level.RoadType == eRoadType.ciudad);
        _imgTokio.SetActive(level.RoadType == eRoadType.tokio);
    }
}
