// Stand-in for a Google Play Games Services leaderboard entry.
public struct sLeaderboardUserInfo
{
    public string name;
    public long points;
    public int rank;
}
