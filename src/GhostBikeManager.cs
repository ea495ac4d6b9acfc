using UnityEngine;

public class GhostBikeManager : MonoBehaviour
{
    public bool PlayChallenge { get { throw new System.NotImplementedException(); } }
    public bool PlayChallengeLocal { get { throw new System.NotImplementedException(); } }
    public bool SendChallenge { get { throw new System.NotImplementedException(); } }
    public bool SaveGhostFile { get { throw new System.NotImplementedException(); } }
    public bool RecordGhostBike { get { throw new System.NotImplementedException(); } }
    public bool IsRandomPlayer { get { throw new System.NotImplementedException(); } }
    public ChallengeData Challenge { get { throw new System.NotImplementedException(); } }

    public GhostBike[] GetGhostBikes()
    {
        throw new System.NotImplementedException();
    }

    public GhostBike[] GetGhostBikes(int count, eBikeCategory category)
    {
        throw new System.NotImplementedException();
    }

    public GhostBike[] GetGhostBikes(int count, eBikeCategory category, float time)
    {
        throw new System.NotImplementedException();
    }

    public GhostBike GetGhostBikeChallengeLocal()
    {
        throw new System.NotImplementedException();
    }

    public GhostBike GetGhostBikeWebService()
    {
        throw new System.NotImplementedException();
    }

    public int GetRecordTrafficSeed()
    {
        throw new System.NotImplementedException();
    }

    public void InitRecord(GameObject playerBike, int trafficSeed)
    {
    }

    public void SetNoChallenge()
    {
    }

    public void SetSendChallenge(string facebookId, bool isRandomPlayer)
    {
    }

    public float GetPlayerBestTime(eBikeCategory category)
    {
        throw new System.NotImplementedException();
    }
}
