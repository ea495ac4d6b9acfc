// Stand-in for the Google Play Games Services wrapper: sign-in, achievements/leaderboards and player stats.
public class GooglePlayServicesHandler
{
    public static GooglePlayServicesHandler Instance { get { throw new System.NotImplementedException(); } }
    public bool Logued { get { throw new System.NotImplementedException(); } }
    public GPGSAchievements Achievements { get { throw new System.NotImplementedException(); } }
    public GPGSPlayerStats PlayerStats { get { throw new System.NotImplementedException(); } }

    public void Init()
    {
    }

    public void Login(LoginDelegate callback)
    {
    }

    public void ReportScore(int score)
    {
    }
}
