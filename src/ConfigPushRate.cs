public class ConfigPushRate
{
    public void addGamePlayed()
    {
    }

    public bool getCanShowRate()
    {
        throw new System.NotImplementedException();
    }

    public void setRatedInSession(bool rated)
    {
    }
}
