// Engine stand-in: Cursor, Display, SystemInfo, GUI, GUIStyle, GUIUtility, GL, TextEditor, TextAsset, TextMesh.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum CursorMode { Auto, ForceSoftware }
    public enum CursorLockMode { None, Locked, Confined }
    public enum TextAlignment { Left, Center, Right }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
        /// <summary>
        /// Does nothing here; Unity changes the cursor's image.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
    }

    public class Display
    {
        public static Display[] displays = { new Display() };
        public static Display main { get { return displays[0]; } }
        public bool active = true;
        public int renderingWidth { get { return Screen.width; } }
        public int renderingHeight { get { return Screen.height; } }
        public int systemWidth { get { return Screen.width; } }
        public int systemHeight { get { return Screen.height; } }
        public void Activate() { active = true; }
        public void Activate(int width, int height, int refreshRate) { active = true; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { using (var sha = SHA1.Create()) return Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        /// <summary>
        /// Both memory sizes are fixed values in megabytes here; Unity reports those of the running
        /// machine.
        /// </summary>
        public static int systemMemorySize { get { return 8192; } }
        public static int graphicsMemorySize { get { return 1024; } }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.black;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public Font font;
        public bool wordWrap, richText = true;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; font = other.font; wordWrap = other.wordWrap; richText = other.richText; }
    }

    // Nothing is drawn by the immediate-mode GUI.
    public static class GUI
    {
        public static Color color = Color.white, backgroundColor = Color.white, contentColor = Color.white;
        public static bool enabled = true;
        public static int depth;
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image) { }
        /// <summary>
        /// Never reports a click here; Unity returns true on the frame the button is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
        public static void Box(Rect position, string text) { }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer = "";
    }

    // Immediate-mode drawing: nothing is drawn.
    public static class GL
    {
        public const int LINES = 1, LINE_STRIP = 2, TRIANGLES = 4, TRIANGLE_STRIP = 5, QUADS = 7;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void MultMatrix(Matrix4x4 m) { }
        public static void LoadOrtho() { }
        public static void LoadIdentity() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex(Vector3 v) { }
        public static void Vertex3(float x, float y, float z) { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }

    public class TextEditor
    {
        public string text = "";
        public void OnFocus() { }
        /// <summary>
        /// Selects nothing; Copy below takes the whole text, where Unity copies only the selection.
        /// </summary>
        public void SelectAll() { }
        public void Copy() { GUIUtility.systemCopyBuffer = text; }
        /// <summary>
        /// Appends the buffer to the end and always returns true; Unity inserts it at the cursor,
        /// replacing any selection.
        /// </summary>
        public bool Paste() { text += GUIUtility.systemCopyBuffer; return true; }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes ?? new byte[0]; }
        public string text { get { int bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0; return Encoding.UTF8.GetString(data, bom, data.Length - bom); } }
        public byte[] bytes { get { return (byte[])data.Clone(); } }
        public override string ToString() { return text; }
    }

    public class TextMesh : Component
    {
        public string text = "Hello World";
        public Color color = Color.white;
        public int fontSize;
        public float characterSize = 1f, lineSpacing = 1f, offsetZ, tabSize = 4f;
        public TextAnchor anchor;
        public TextAlignment alignment;
        public Font font;
        public FontStyle fontStyle;
        public bool richText = true;
    }
}
