/*
 * Holds one recorded ghost run: its bike, driver, colour, finish time, player name and country,
 * weather and night flag. It also holds the traffic seed that Game copies into the traffic
 * spawner, so the replay sees the same cars, and the list of recorded states the ghost is replayed
 * from.
 */
using UnityEngine;
using System.Collections.Generic;

public class GhostBike
{
    private eBikeCategory _category;
    private eBike _bike;
    private eDriver _driver;
    private Color _color;
    private float _time;
    private string _playerName;
    private string _country;
    private int _trafficSeed;
    private eWeather _weather;
    private bool _night;

    /// <summary>
    /// Created empty by the constructor. The setter replaces the whole list reference.
    /// </summary>
    private List<sGhostState> _states;

    public GhostBike()
    {
        _states = new List<sGhostState>();
    }

    public eBikeCategory Category{
        get{ return _category;} 
        set{ _category = value;} 
    }

    public eBike Bike{
        get{ return _bike;} 
        set{ _bike = value;} 
    }

    public eDriver Driver{
        get{ return _driver;} 
        set{ _driver = value;} 
    }

    public float Time{
        get{ return _time;} 
        set{ _time = value;} 
    }

    public string PlayerName{
        get{ return _playerName;} 
        set{ _playerName = value;} 
    }

    public string Country{
        get{ return _country;} 
        set{ _country = value;} 
    }

    public List<sGhostState> States{
        get{ return _states;} 
        set{ _states = value;} 
    }

    public Color Color{
        get{ return _color;} 
        set{ _color = value;} 
    }

    public int TrafficSeed
    {
        get{ return _trafficSeed;} 
        set{ _trafficSeed = value;} 
    }

    public eWeather Weather
    {
        get{ return _weather;} 
        set{ _weather = value;} 
    }

    public bool Night
    {
        get{ return _night;} 
        set{ _night = value;} 
    }
}
