using System;
using System.Collections.Generic;
using UnityEngine;
using InGameItems;

/// <summary>
/// One bike on the road, moved by its Rigidbody along +z. The player's bike speeds up to its top
/// speed while the game is in play; an AI bike's top speed follows the AI level; a ghost bike
/// replays its recorded states against Game.Timer. Finish stops it.
/// </summary>
public class CarController : MonoBehaviour
{
    [SerializeField] private eBike _bikeType;
    [SerializeField] private eBikeCategory _bikeCategory;
    /// <summary>km/h.</summary>
    [SerializeField] private float _topSpeed = 200f;
    /// <summary>m/s per second.</summary>
    [SerializeField] private float _acceleration = 15f;

    /// <summary>Set by BikeSpawner: an AI opponent.</summary>
    internal bool IA;
    /// <summary>Set by BikeSpawner: the recorded run a ghost bike replays.</summary>
    internal GhostBike Ghost;

    private bool _finish;

    public Collider Collider { get { return GetComponent<Collider>(); } }

    public eBikeCategory BikeCategory { get { return _bikeCategory; } }

    public eBike BikeType { get { return _bikeType; } }

    public bool Collided { get; internal set; }

    public bool Finish
    {
        set
        {
            _finish = value;
            if (value)
            {
                GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
        }
    }

    public Vector3 GetCalculatedRotation(bool b)
    {
        return transform.rotation.eulerAngles;
    }

    void Update()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        if (_finish)
        {
            body.velocity = Vector3.zero;
            return;
        }
        if (Ghost != null)
        {
            Replay(body);
            return;
        }
        if (Game.Instance.getGameState() != eGameState.play)
        {
            return;
        }

        float top = (IA ? IASpeed() : _topSpeed) / 3.6f;
        float speed = Math.Min(body.velocity.z + _acceleration * Time.deltaTime, top);
        body.velocity = new Vector3(0f, 0f, speed);

        if (!IA)
        {
            ScoresManager.Instance.AddRide(speed * Time.deltaTime, speed * 3.6f, transform.position.x < 0f, Time.deltaTime);
        }
    }

    /// <summary>
    /// Top speed in km/h for the race's AI level: Easy below the player's, Extreme above it.
    /// </summary>
    private float IASpeed()
    {
        switch (Game.Instance._IARaceLevel)
        {
            case eIALevel.Easy:
                return 150f;
            case eIALevel.Normal:
                return 190f;
            case eIALevel.Hard:
                return 220f;
            default:
                return 260f;
        }
    }

    /// <summary>
    /// Places the bike where the ghost was at Game.Timer: between two states it is interpolated,
    /// past the last one it goes on at the last velocity. It keeps its own lane.
    /// </summary>
    private void Replay(Rigidbody body)
    {
        float t = Game.Instance.Timer;
        List<sGhostState> states = Ghost.States;
        int i = 0;
        while (i + 1 < states.Count && states[i + 1].time <= t)
        {
            i++;
        }

        sGhostState state = states[i];
        Vector3 position;
        if (i + 1 < states.Count && t > state.time)
        {
            sGhostState next = states[i + 1];
            position = Vector3.Lerp(state.position, next.position, (t - state.time) / (next.time - state.time));
        }
        else
        {
            position = state.position + state.velocity * Math.Max(0f, t - state.time);
        }

        transform.position = new Vector3(transform.position.x, position.y, position.z);
        body.velocity = state.velocity;
    }

    /// <summary>
    /// A hit on traffic at or above Game.CollisionMinVelocity (km/h) is a crash.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.GetComponent<IACarController>() != null
            && GetComponent<Rigidbody>().velocity.z * 3.6f >= Game.Instance.CollisionMinVelocity)
        {
            Collided = true;
        }
    }
}
