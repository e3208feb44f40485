// Stand-in for the engine's (Unity's) sound components, kept as state: a source plays its clip for
// the clip's length, unless it loops. No sound is output.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = lengthSamples / (float)frequency };
    }

    public class AudioSource : Behaviour
    {
        float elapsed;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null) return;
            isPlaying = true;
            elapsed = 0;
        }

        public void Stop() => isPlaying = false;

        internal void Step(float dt)
        {
            if (isPlaying && !loop && gameObject.activeInHierarchy && (elapsed += dt) >= clip.length) isPlaying = false;
        }
    }

    public static class AudioListener
    {
        static float listener_volume = 1;

        public static float volume { get => listener_volume; set => listener_volume = Math.Clamp(value, 0f, 1f); }
    }
}
