// Stand-in for the Unity engine: animation parameters, sound sources, clips and sprites. The host
// reads what they hold: the parameters an animator was given and the clips that were played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public float speed { get; set; } = 1;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// <summary>Each clip played, with its volume, as the host reports it heard.</summary>
        public static readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (!enabled || clip == null) return;
            isPlaying = true;
            played.Add((clip, volume));
        }

        public void Stop() => isPlaying = false;

        internal override void EngineAwake()
        {
            if (playOnAwake) Play();
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
