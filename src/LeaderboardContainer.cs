using UnityEngine;

public class LeaderboardContainer : MonoBehaviour
{
    public void setInformation(string name, long points, int rank, bool first)
    {
    }
}
