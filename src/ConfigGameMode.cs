public class ConfigGameMode
{
    public int GamesPlayedInSession { get { throw new System.NotImplementedException(); } set { } }

    public SGameMode GetGameMode()
    {
        throw new System.NotImplementedException();
    }

    public SGameMode GetFirstPlayMode()
    {
        throw new System.NotImplementedException();
    }

    public void SetFirstPlayModePlayed()
    {
    }

    public void setGameMode(eGameMode mode)
    {
    }

    public void setRaceMode(eRaceMode mode)
    {
    }

    public void SetStoryMode(bool storyMode)
    {
    }

    public eIALevel getIALevel()
    {
        throw new System.NotImplementedException();
    }

    public void setIALevel(eIALevel level)
    {
    }

    public bool GetDemoRaceFinished()
    {
        throw new System.NotImplementedException();
    }

    public void SetDemoRaceFinished()
    {
    }

    public void AddGamePlayed()
    {
    }

    public int GetGamesPlayed()
    {
        throw new System.NotImplementedException();
    }

    public void AddQuickMatchPlayed()
    {
    }

    public int GetQuickmatchOpponentNumber()
    {
        throw new System.NotImplementedException();
    }

    public eBikeCategory GetQuickmatchLevel()
    {
        throw new System.NotImplementedException();
    }

    public void SetQuickmatchLevel(eBikeCategory category)
    {
    }
}
