// Stand-in for Google Play Games Services achievements and leaderboards.
using System;

public class GPGSAchievements
{
    public void GetLeaderboardDescriptions(string leaderboardId, int count, Action<sLeaderboardUserInfo[]> callback)
    {
    }
}
