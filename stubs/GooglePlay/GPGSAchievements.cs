// Stand-in for Google Play Games Services leaderboards: the best reported scores of the local player, ranked.
using System;
using System.Collections.Generic;
using System.Linq;

public class GPGSAchievements
{
    private readonly List<int> _scores;

    public GPGSAchievements(List<int> scores)
    {
        _scores = scores;
    }

    public void GetLeaderboardDescriptions(string leaderboardId, int count, Action<sLeaderboardUserInfo[]> callback)
    {
        string name = Configuration.Instance.GetPlayerName();
        callback(_scores.OrderByDescending(s => s).Take(count)
            .Select((s, i) => new sLeaderboardUserInfo { name = name, points = s, rank = i + 1 }).ToArray());
    }
}
