// Stand-in for Google Play Games Services player stats: the player is a non-spender.
using System;

public class GPGSPlayerStats
{
    public ePlayerStatType GetPlayerStatType()
    {
        return ePlayerStatType.nonSpenders;
    }

    public void GetPlayerStatType(Action<ePlayerStatType> callback)
    {
        callback(ePlayerStatType.nonSpenders);
    }
}
