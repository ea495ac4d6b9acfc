/// <summary>
/// Value-type record of the chosen game and race mode and their flags.
/// </summary>
public struct SGameMode
{
    public eGameMode Game;
    public eRaceMode Race;
    public bool StoryMode;
    public bool Active;
    public bool Quickmatch;
    public bool Training;
    public bool EndlessOneWay;
    public bool EndlessTwoWay;
}
