// Engine stand-in: UnityEngine.XR and UnityEngine.Video, which files name in `using`; no VR device and no video here.
namespace UnityEngine.XR
{
    public static class XRSettings
    {
        public static bool enabled;
        public static string loadedDeviceName = "";
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public string url;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }
}
