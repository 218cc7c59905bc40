// Engine stand-in: AudioSource (plays by the clock: a clip plays for its length), AudioClip, AudioListener. No sound is made.
using System;

namespace UnityEngine
{
    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    public class AudioClip : Object
    {
        public int samples, channels = 1, frequency = 44100;
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, spatialBlend, minDistance = 1f, maxDistance = 500f;
        public bool loop, mute, playOnAwake = true;
        bool playing, paused, timeSet;
        float startedAt, offset, oneShotEnd = -1f;

        float Elapsed { get { return playing ? offset + (Time.unscaledTime - startedAt) * pitch : offset; } }
        float Length { get { return clip != null ? clip.length : 0f; } }
        // True from Play until the clip's length has passed (a clip of no length ends at the next frame), or until Stop.
        public bool isPlaying { get { return playing && (loop || Elapsed <= Length) || Time.unscaledTime <= oneShotEnd; } }
        public float time
        {
            get { float t = Elapsed; return loop && Length > 0f ? t % Length : Math.Min(t, Length); }
            set { offset = value; startedAt = Time.unscaledTime; timeSet = true; }
        }

        public void Play()
        {
            if (clip == null) return;
            if (!timeSet) offset = 0f;
            timeSet = paused = false;
            startedAt = Time.unscaledTime;
            playing = true;
        }
        /// <summary>
        /// The delay is ignored and the clip starts at once; Unity waits that long before playing.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null) oneShotEnd = Math.Max(oneShotEnd, Time.unscaledTime + clip.length / Math.Max(pitch, 0.01f));
        }
        public void Stop() { playing = paused = timeSet = false; offset = 0f; oneShotEnd = -1f; }
        public void Pause() { if (!playing) return; offset = Elapsed; playing = false; paused = true; }
        public void UnPause() { if (!paused) return; paused = false; startedAt = Time.unscaledTime; playing = true; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
        // Nothing is heard: the spectrum and the output are silent.
        public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) { return new float[numSamples]; }
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
        public static void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
    }
}
