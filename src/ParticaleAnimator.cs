/*
 * Advances the particle system by real elapsed time each frame, so it keeps animating when
 * Time.timeScale is 0.
 */
using UnityEngine;

public class ParticaleAnimator : MonoBehaviour
{

    private double lastTime;
    private ParticleSystem particle;

    void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }

    void Start()
    {
        lastTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        float deltaTime = Time.realtimeSinceStartup - (float)lastTime;
        // With restart false, each call moves the existing simulation forward instead of starting
        // it over, and child systems advance too.
        particle.Simulate(deltaTime, true, false);
        lastTime = Time.realtimeSinceStartup;
    }
}
