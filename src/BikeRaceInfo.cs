using UnityEngine;

public class BikeRaceInfo
{
    public bool IsPlayer { get { throw new System.NotImplementedException(); } }
    public int Position { get { throw new System.NotImplementedException(); } }
    public bool Finish { get { throw new System.NotImplementedException(); } }
    public Sprite Flag { get { throw new System.NotImplementedException(); } }
    public string PlayerName { get { throw new System.NotImplementedException(); } }
    public float Time { get { throw new System.NotImplementedException(); } }
}
