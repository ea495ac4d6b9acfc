/// <summary>
/// Run weather; parsed by name from story lines, kept by WeatherController.
/// </summary>
public enum eWeather
{
    cleared,
    fog,
    snow,
    storm
}
