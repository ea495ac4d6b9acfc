/*
 * A snapshot of position, rotation and velocity taken at a given time.
 */
using UnityEngine;

public struct sGhostState
{
    public Vector3 position;
    public Vector3 rotation;
    public Vector3 velocity;
    public float time;
}
