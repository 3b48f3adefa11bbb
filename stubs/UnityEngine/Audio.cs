// Stand-in for UnityEngine: AudioSource, AudioClip and Microphone (silent; clips keep their samples).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private float[] m_data = new float[0];
        private int m_channels = 1;
        private int m_frequency = 44100;

        public AudioClip() { }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_channels = Math.Max(1, channels);
            clip.m_frequency = Math.Max(1, frequency);
            clip.m_data = new float[Math.Max(0, lengthSamples) * clip.m_channels];
            return clip;
        }

        internal override void OnShallowCloned() { m_data = (float[])m_data.Clone(); }

        internal int samples { get { return m_data.Length / m_channels; } }
        internal int frequency { get { return m_frequency; } }
        internal float length { get { return (float)samples / m_frequency; } }

        // Both wrap around the end of the clip, as Unity's do.
        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_data.Length == 0 || data == null) return false;
            int start = offsetSamples * m_channels;
            for (int i = 0; i < data.Length; i++) m_data[Mod(start + i, m_data.Length)] = data[i];
            return true;
        }

        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_data.Length == 0 || data == null) return false;
            int start = offsetSamples * m_channels;
            for (int i = 0; i < data.Length; i++) data[i] = m_data[Mod(start + i, m_data.Length)];
            return true;
        }

        private static int Mod(int a, int n) { int r = a % n; return r < 0 ? r + n : r; }
    }

    // Plays nothing, but keeps the play position in real time so that isPlaying and timeSamples behave.
    public sealed class AudioSource : Behaviour
    {
        private bool m_playing;
        private float m_startTime;

        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;

        public void Play()
        {
            m_playing = true;
            m_startTime = Time.realtimeSinceStartup;
        }

        public void Stop() { m_playing = false; }

        private float Elapsed { get { return Time.realtimeSinceStartup - m_startTime; } }

        public bool isPlaying
        {
            get { return m_playing && clip != null && (loop || Elapsed < clip.length); }
        }

        public int timeSamples
        {
            get
            {
                if (!isPlaying || clip.samples == 0) return 0;
                return (int)(Elapsed * clip.frequency) % clip.samples;
            }
            set
            {
                if (clip != null) m_startTime = Time.realtimeSinceStartup - (float)value / clip.frequency;
            }
        }
    }

    // One fake device; recording gives a silent clip.
    public static class Microphone
    {
        private const string Device = "Stand-in Microphone";
        private static readonly HashSet<string> s_recording = new HashSet<string>();

        public static string[] devices { get { return new[] { Device }; } }

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            Debug.Log("Microphone.Start " + deviceName);
            s_recording.Add(deviceName ?? Device);
            return AudioClip.Create("Microphone", frequency * lengthSec, 1, frequency, false, false);
        }

        public static void End(string deviceName)
        {
            Debug.Log("Microphone.End " + deviceName);
            s_recording.Remove(deviceName ?? Device);
        }

        public static bool IsRecording(string deviceName) { return s_recording.Contains(deviceName ?? Device); }

        /// <summary>
        /// Always 0 here, unlike Unity, which returns the sample position that recording has
        /// reached in the clip.
        /// </summary>
        public static int GetPosition(string deviceName) { return 0; }
    }
}
