// Stand-in for Unity's UnityEngine audio and UnityEngine.Audio mixer (engine runtime): sources and mixers keep their state; no sound is played.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private AudioClip()
        {
        }

        public float length { get; internal set; }
    }

    /// <summary>Playing is a flag: set by Play/PlayDelayed, cleared by Stop (no clip has a length to run out).</summary>
    public sealed class AudioSource : Behaviour
    {
        private bool playing;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool isPlaying
        {
            get { return playing && clip != null; }
        }

        public void Play()
        {
            playing = true;
        }

        public void PlayDelayed(float delay)
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Keeps the values of its exposed parameters.</summary>
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        protected AudioMixer()
        {
        }

        public bool SetFloat(string name, float value)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            parameters[name] = value;
            return true;
        }

        /// <summary>False for a parameter never set, as for one the mixer does not expose.</summary>
        public bool GetFloat(string name, out float value)
        {
            if (name != null && parameters.TryGetValue(name, out value))
            {
                return true;
            }
            value = 0f;
            return false;
        }
    }
}
