// Stand-ins for Unity audio: AudioClip (a real float sample buffer), AudioSource (settings and play state),
// and Microphone (one device that hears silence). Nothing is heard.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        float[] m_Data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length { get { return frequency == 0 ? 0f : (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip c = new AudioClip();
            c.name = name; c.samples = lengthSamples; c.channels = channels; c.frequency = frequency;
            c.m_Data = new float[lengthSamples * channels];
            return c;
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            if (start < 0 || start > m_Data.Length) return false;
            Array.Copy(m_Data, start, data, 0, Math.Min(data.Length, m_Data.Length - start));
            return true;
        }
        public bool SetData(float[] data, int offsetSamples)
        {
            int start = offsetSamples * channels;
            if (start < 0 || start > m_Data.Length) return false;
            Array.Copy(data, 0, m_Data, start, Math.Min(data.Length, m_Data.Length - start));
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        bool m_Playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        void Awake() { if (playOnAwake && clip != null) Play(); }
        /// <summary>
        /// Playback here never ends by itself: isPlaying stays true until Stop, unlike Unity, where
        /// a non-looping clip stops when it finishes.
        /// </summary>
        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public bool isPlaying { get { return m_Playing; } }
    }

    // Stand-in for the device: one microphone, recording silence into a clip of the length asked for.
    public static class Microphone
    {
        public static string[] devices { get { return new string[] { "Microphone" }; } }
        /// <summary>
        /// deviceName and loop are ignored and the clip stays silent, whereas Unity fills the clip
        /// from the device as it records.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            return AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
        }
        /// <summary>
        /// This does nothing here; in Unity it stops recording on that device.
        /// </summary>
        public static void End(string deviceName) { }
    }
}
