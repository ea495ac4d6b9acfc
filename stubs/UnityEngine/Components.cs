// Stand-in for Unity's built-in components; they hold state only (no rendering, sound or physics).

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
        /// <summary>No clip exists, so a trigger or a state played does nothing and each state ends at once.</summary>
        public void SetTrigger(string name)
        {
        }

        public void Play(string stateName)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }
}
