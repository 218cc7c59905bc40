// Engine stand-in: Texture, Texture2D (a real pixel buffer, PNG in and out), RenderTexture, Sprite and their enums.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum TextureFormat { Alpha8 = 1, ARGB4444, RGB24, RGBA32, ARGB32, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444, BGRA32, RHalf, RGHalf, RGBAHalf, RFloat, RGFloat, RGBAFloat }

    public class Texture : Object
    {
        protected int w, h;
        public virtual int width { get { return w; } set { w = value; } }
        public virtual int height { get { return h; } set { h = value; } }
        public FilterMode filterMode = FilterMode.Bilinear;
        public TextureWrapMode wrapMode;
        public int anisoLevel = 1;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format = TextureFormat.RGBA32;

        public Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) { Allocate(width, height); }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { this.format = format; }
        void Allocate(int width, int height) { w = Math.Max(0, width); h = Math.Max(0, height); pixels = new Color[w * h]; }
        public override int width { get { return w; } set { } }
        public override int height { get { return h; } set { } }

        public Color GetPixel(int x, int y)
        {
            if (w == 0 || h == 0) return default(Color);
            x = Math.Clamp(x, 0, w - 1); y = Math.Clamp(y, 0, h - 1);
            return pixels[y * w + x];
        }
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
            return r;
        }
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, pixels, pixels.Length);
        }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        public Color32[] GetPixels32() { return Array.ConvertAll(pixels, To32); }
        public void SetPixels32(Color32[] colors) { SetPixels(Array.ConvertAll(colors, c => (Color)c)); }
        /// <summary>
        /// Apply does nothing here, so pixel writes are readable at once; Unity's Apply uploads the
        /// changed pixels to the GPU.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int width, int height) { Allocate(width, height); return true; }
        // Nothing is drawn, so the screen reads back as opaque black.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            for (int j = 0; j < (int)source.height; j++) for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, Color.black);
        }

        // PNG, 8-bit RGBA, rows from the top as the format wants (the texture's row 0 is the bottom).
        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int row = 0; row < h; row++)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++) { Color32 c = To32(pixels[(h - 1 - row) * w + x]); raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var ihdr = new byte[13];
            BigEndian(ihdr, 0, w); BigEndian(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        /// <summary>
        /// Gives PNG bytes in this stub, whereas Unity encodes a JPG.
        /// </summary>
        public byte[] EncodeToJPG() { return EncodeToPNG(); }
        public byte[] EncodeToJPG(int quality) { return EncodeToPNG(); }

        // Reads PNG (8-bit, not interlaced); other data leaves an 8 x 8 texture and returns false, as in the engine.
        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        /// <summary>
        /// markNonReadable is ignored here, and JPG data fails like any other non-PNG data. Unity
        /// decodes JPG as well and, when asked, makes the texture no longer readable.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            try { if (DecodePng(data)) return true; } catch (Exception) { }
            Allocate(8, 8);
            return false;
        }

        bool DecodePng(byte[] d)
        {
            if (d == null || d.Length < 8 || d[0] != 137 || d[1] != 80) return false;
            int width = 0, height = 0, depth = 0, type = 0, interlace = 0;
            byte[] palette = null;
            var idat = new MemoryStream();
            for (int p = 8; p + 8 <= d.Length;)
            {
                int len = (d[p] << 24) | (d[p + 1] << 16) | (d[p + 2] << 8) | d[p + 3];
                string kind = System.Text.Encoding.ASCII.GetString(d, p + 4, 4);
                int s = p + 8;
                if (kind == "IHDR") { width = (d[s] << 24) | (d[s + 1] << 16) | (d[s + 2] << 8) | d[s + 3]; height = (d[s + 4] << 24) | (d[s + 5] << 16) | (d[s + 6] << 8) | d[s + 7]; depth = d[s + 8]; type = d[s + 9]; interlace = d[s + 12]; }
                else if (kind == "PLTE") { palette = new byte[len]; Array.Copy(d, s, palette, 0, len); }
                else if (kind == "IDAT") idat.Write(d, s, len);
                else if (kind == "IEND") break;
                p = s + len + 4;
            }
            int channels = type == 0 ? 1 : type == 2 ? 3 : type == 3 ? 1 : type == 4 ? 2 : type == 6 ? 4 : 0;
            if (depth != 8 || interlace != 0 || channels == 0 || width <= 0 || height <= 0) return false;
            idat.Position = 0;
            var raw = new MemoryStream();
            using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw);
            byte[] b = raw.ToArray();
            int stride = width * channels;
            var cur = new byte[stride]; var prev = new byte[stride];
            Allocate(width, height);
            for (int row = 0; row < height; row++)
            {
                int f = b[row * (stride + 1)];
                Array.Copy(b, row * (stride + 1) + 1, cur, 0, stride);
                for (int i = 0; i < stride; i++)
                {
                    int a = i >= channels ? cur[i - channels] : 0, up = prev[i], c = i >= channels ? prev[i - channels] : 0;
                    int pa = Math.Abs(up - c), pb = Math.Abs(a - c), pc = Math.Abs(a + up - 2 * c);
                    int pred = f == 1 ? a : f == 2 ? up : f == 3 ? (a + up) / 2 : f == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? up : c) : 0;
                    cur[i] = (byte)(cur[i] + pred);
                }
                for (int x = 0; x < width; x++)
                {
                    int k = x * channels;
                    Color32 c = type == 0 ? new Color32(cur[k], cur[k], cur[k], 255)
                        : type == 2 ? new Color32(cur[k], cur[k + 1], cur[k + 2], 255)
                        : type == 3 ? new Color32(palette[cur[k] * 3], palette[cur[k] * 3 + 1], palette[cur[k] * 3 + 2], 255)
                        : type == 4 ? new Color32(cur[k], cur[k], cur[k], cur[k + 1])
                        : new Color32(cur[k], cur[k + 1], cur[k + 2], cur[k + 3]);
                    pixels[(height - 1 - row) * width + x] = c;
                }
                var t = prev; prev = cur; cur = t;
            }
            return true;
        }

        internal static Color32 To32(Color c)
        {
            return new Color32((byte)Math.Round(Math.Clamp(c.r, 0f, 1f) * 255f), (byte)Math.Round(Math.Clamp(c.g, 0f, 1f) * 255f), (byte)Math.Round(Math.Clamp(c.b, 0f, 1f) * 255f), (byte)Math.Round(Math.Clamp(c.a, 0f, 1f) * 255f));
        }
        static void BigEndian(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void Chunk(Stream s, string kind, byte[] data)
        {
            var head = new byte[8];
            BigEndian(head, 0, data.Length);
            System.Text.Encoding.ASCII.GetBytes(kind, 0, 4, head, 4);
            s.Write(head); s.Write(data);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= i < 8 ? head[i] : data[i - 8];
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            var tail = new byte[4];
            BigEndian(tail, 0, (int)~crc);
            s.Write(tail);
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public int depth;
        public RenderTexture() : this(256, 256, 24) { }
        public RenderTexture(int width, int height, int depth) { w = width; h = height; this.depth = depth; }
        /// <summary>
        /// Create and IsCreated always give true here; in Unity IsCreated is false until the
        /// texture has been created on the GPU.
        /// </summary>
        public bool Create() { return true; }
        public void Release() { }
        public bool IsCreated() { return true; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;
        public float pixelsPerUnit = 100f;
        /// <summary>
        /// This stub always centres the bounds on zero, whatever the pivot; Unity's sprite bounds
        /// shift with the pivot.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
        }
    }
}
