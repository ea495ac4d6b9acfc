// Stand-in for Unity's built-in components; they hold state only (no rendering, sound or physics).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public bool ignoreListenerVolume { get; set; }

        public float volume { get; set; } = 1f;

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        /// <summary>A blank clip is 0 s long: only a looping source keeps playing.</summary>
        public bool isPlaying { get { return _playing && loop; } }

        private bool _playing;

        public void Play()
        {
            _playing = true;
            Debug.Log("AudioSource " + name + " plays " + (clip != null ? clip.name : "nothing"));
        }

        public void Pause()
        {
            _playing = false;
        }
    }

    public sealed class ParticleSystem : Component
    {
        public float time { get; private set; }

        public void Simulate(float t, bool withChildren, bool restart)
        {
            time = restart ? t : time + t;
        }
    }

    public struct AnimatorStateInfo
    {
        public float length { get { return 0f; } }

        public float normalizedTime { get { return 1f; } }
    }

    public class Animator : Behaviour
    {
        /// <summary>Triggers set and states played, in order; no clip exists, so each state ends at once.</summary>
        public readonly List<string> Calls = new List<string>();

        public void SetTrigger(string name)
        {
            Calls.Add(name);
        }

        public void Play(string stateName)
        {
            Calls.Add(stateName);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }
}
