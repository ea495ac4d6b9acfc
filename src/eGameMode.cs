/// <summary>
/// Run modes; StoryModeLevel parses them by name, and WeatherController checks Race.
/// </summary>
public enum eGameMode
{
    OneWay,
    TwoWay,
    Race
}
