public class Configuration
{
    public enum eTutorialState
    {
        None,
        started,
        finished
    }

    public static Configuration Instance { get { throw new System.NotImplementedException(); } }
    public ConfigGameMode GameMode { get { throw new System.NotImplementedException(); } }
    public ConfigWeather Weather { get { throw new System.NotImplementedException(); } }
    public ConfigBike Bike { get { throw new System.NotImplementedException(); } }
    public ConfigPushiap Pushiap { get { throw new System.NotImplementedException(); } }
    public ConfigPushRate PushRate { get { throw new System.NotImplementedException(); } }
    public ConfigScores Scores { get { throw new System.NotImplementedException(); } }
    public ConfigGps Gps { get { throw new System.NotImplementedException(); } }

    public void AddSession()
    {
    }

    public void InitAdsEnabled()
    {
    }

    public eTutorialState GetTutorialState()
    {
        throw new System.NotImplementedException();
    }

    public eDriver getDriverType()
    {
        throw new System.NotImplementedException();
    }

    public string GetPlayerName()
    {
        throw new System.NotImplementedException();
    }

    public string GetCountry()
    {
        throw new System.NotImplementedException();
    }

    public bool getMusic()
    {
        throw new System.NotImplementedException();
    }

    public string GetUiSearchingPlayersName()
    {
        throw new System.NotImplementedException();
    }
}
