// Engine stand-in: Light, LensFlare, ReflectionProbe, RenderSettings, QualitySettings.
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum LightType { Spot, Directional, Point, Area, Rectangle = 3, Disc }
    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public LightType type = LightType.Point;
        public Color color = Color.white;
        public float intensity = 1f, range = 10f, spotAngle = 30f, bounceIntensity = 1f;
        public LightShadows shadows;
        public float shadowStrength = 1f, shadowBias = 0.05f, shadowNormalBias = 0.4f;
        public LightShadowResolution shadowResolution = LightShadowResolution.FromQualitySettings;
        public int cullingMask = -1;
    }

    public class LensFlare : Behaviour
    {
        public float brightness = 1f, fadeSpeed = 3f;
        public Color color = Color.white;
    }

    public class ReflectionProbe : Behaviour
    {
        public float intensity = 1f;
        /// <summary>
        /// Renders nothing and returns 0; Unity starts rendering the probe and returns an id for
        /// that render.
        /// </summary>
        public int RenderProbe() { return 0; }
    }

    public static class RenderSettings
    {
        public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static float ambientIntensity = 1f, reflectionIntensity = 1f;
        public static int reflectionBounces = 1;
        public static Material skybox;
        public static bool fog;
        public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    }

    public static class QualitySettings
    {
        static int level = 5;
        public static int antiAliasing;
        public static int vSyncCount = 1;
        public static string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }
}
