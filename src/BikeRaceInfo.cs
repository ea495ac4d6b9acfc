using UnityEngine;

/// <summary>
/// One racer's line in the positions table, kept up to date by BikeRaceInfoController.
/// </summary>
public class BikeRaceInfo
{
    /// <summary>The racer's bike.</summary>
    internal CarController Bike;

    public bool IsPlayer { get; internal set; }
    /// <summary>1-based.</summary>
    public int Position { get; internal set; }
    public bool Finish { get; internal set; }
    public Sprite Flag { get; internal set; }
    public string PlayerName { get; internal set; }
    /// <summary>Game.Timer when the racer passed the finish; 0 before.</summary>
    public float Time { get; internal set; }
}
