public class ConfigWeather
{
    public bool GetWeatherRandomMode()
    {
        throw new System.NotImplementedException();
    }

    public eWeather getWeather(bool storyMode = false, bool raceGhost = false, bool random = false)
    {
        throw new System.NotImplementedException();
    }

    public bool getNightMode(bool storyMode = false, bool raceGhost = false, bool random = false)
    {
        throw new System.NotImplementedException();
    }

    public void setWeather(eWeather weather, bool storyMode = false, bool raceGhost = false, bool random = false)
    {
    }

    public void setNightMode(bool night, bool storyMode = false, bool raceGhost = false, bool random = false)
    {
    }
}
