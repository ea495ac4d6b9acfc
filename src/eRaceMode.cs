/// <summary>
/// Race kinds; WeatherController groups Quickmatch with RaceFBChallenge when a challenge is played.
/// </summary>
public enum eRaceMode
{
    RaceIA,
    Quickmatch,
    RaceFBChallenge
}
