// Stand-in for Google Play Games Services player stats (spender segment).
using System;

public class GPGSPlayerStats
{
    public ePlayerStatType GetPlayerStatType()
    {
        throw new System.NotImplementedException();
    }

    public void GetPlayerStatType(Action<ePlayerStatType> callback)
    {
    }
}
