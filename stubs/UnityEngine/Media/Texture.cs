// Stand-ins for Unity's textures and sprites: Texture, Texture2D (a real Color32 pixel buffer, rows bottom-up as in
// Unity, with PNG read and write), RenderTexture, WebCamTexture (no camera here), Sprite and Font.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        protected int m_Width, m_Height;
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public class Texture2D : Texture
    {
        Color32[] m_Pixels;

        public Texture2D(int width, int height)
        {
            m_Width = width; m_Height = height;
            m_Pixels = new Color32[width * height];
        }

        public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length != m_Pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, m_Pixels, colors.Length);
        }
        public void Apply() { }

        // Replaces size and pixels with a decoded PNG; other formats are refused and leave the texture as it was.
        public bool LoadImage(byte[] data)
        {
            int w, h;
            Color32[] px = Png.Decode(data, out w, out h);
            if (px == null) return false;
            m_Width = w; m_Height = h; m_Pixels = px;
            return true;
        }
        public byte[] EncodeToPNG() { return Png.Encode(m_Pixels, m_Width, m_Height); }
    }

    public class RenderTexture : Texture { }

    public struct WebCamDevice
    {
        public string name { get; set; }
    }

    // No camera is attached to this player: devices is empty and a texture stays black.
    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
        {
            m_Width = requestedWidth; m_Height = requestedHeight;
        }
        public void Play() { }
        public Color32[] GetPixels32() { return new Color32[m_Width * m_Height]; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite();
            s.texture = texture; s.rect = rect;
            s.name = texture == null ? string.Empty : texture.name;
            return s;
        }
    }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }

    // PNG of 8-bit samples (grey, grey+alpha, RGB, RGBA, palette), not interlaced. Unity rows run bottom-up, PNG rows
    // top-down, so rows are flipped both ways.
    static class Png
    {
        static readonly byte[] s_sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static uint[] s_crc;

        static uint Crc(byte[] d, int off, int len)
        {
            if (s_crc == null)
            {
                uint[] t = new uint[256];
                for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; }
                s_crc = t;
            }
            uint r = 0xFFFFFFFFu;
            for (int i = off; i < off + len; i++) r = s_crc[(r ^ d[i]) & 0xFF] ^ (r >> 8);
            return r ^ 0xFFFFFFFFu;
        }
        static void BE(Stream s, uint v) { s.WriteByte((byte)(v >> 24)); s.WriteByte((byte)(v >> 16)); s.WriteByte((byte)(v >> 8)); s.WriteByte((byte)v); }
        static int BE(byte[] d, int o) { return (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3]; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] b = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) b[i] = (byte)type[i];
            Array.Copy(data, 0, b, 4, data.Length);
            BE(s, (uint)data.Length);
            s.Write(b, 0, b.Length);
            BE(s, Crc(b, 0, b.Length));
        }

        internal static byte[] Encode(Color32[] px, int w, int h)
        {
            MemoryStream raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++) { Color32 c = px[y * w + x]; raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
            }
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            MemoryStream o = new MemoryStream();
            o.Write(s_sig, 0, 8);
            MemoryStream ihdr = new MemoryStream();
            BE(ihdr, (uint)w); BE(ihdr, (uint)h);
            ihdr.WriteByte(8); ihdr.WriteByte(6); ihdr.WriteByte(0); ihdr.WriteByte(0); ihdr.WriteByte(0);
            Chunk(o, "IHDR", ihdr.ToArray());
            Chunk(o, "IDAT", z.ToArray());
            Chunk(o, "IEND", new byte[0]);
            return o.ToArray();
        }

        internal static Color32[] Decode(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null || d.Length < 8) return null;
            for (int i = 0; i < 8; i++) if (d[i] != s_sig[i]) return null;
            int depth = 0, type = 0, interlace = 0;
            byte[] pal = null, trns = null;
            MemoryStream idat = new MemoryStream();
            for (int p = 8; p + 8 <= d.Length;)
            {
                int len = BE(d, p);
                string t = System.Text.Encoding.ASCII.GetString(d, p + 4, 4);
                int o = p + 8;
                if (len < 0 || o + len > d.Length) return null;
                if (t == "IHDR") { w = BE(d, o); h = BE(d, o + 4); depth = d[o + 8]; type = d[o + 9]; interlace = d[o + 12]; }
                else if (t == "PLTE") { pal = new byte[len]; Array.Copy(d, o, pal, 0, len); }
                else if (t == "tRNS") { trns = new byte[len]; Array.Copy(d, o, trns, 0, len); }
                else if (t == "IDAT") idat.Write(d, o, len);
                else if (t == "IEND") break;
                p = o + len + 4;
            }
            int ch = type == 0 ? 1 : type == 2 ? 3 : type == 3 ? 1 : type == 4 ? 2 : type == 6 ? 4 : 0;
            if (depth != 8 || ch == 0 || interlace != 0 || w <= 0 || h <= 0 || (type == 3 && pal == null)) return null;
            int stride = w * ch;
            byte[] raw = new byte[(stride + 1) * h];
            idat.Position = 0;
            try
            {
                using (ZLibStream zs = new ZLibStream(idat, CompressionMode.Decompress))
                {
                    int n = 0, r;
                    while (n < raw.Length && (r = zs.Read(raw, n, raw.Length - n)) > 0) n += r;
                    if (n < raw.Length) return null;
                }
            }
            catch (InvalidDataException) { return null; }
            byte[] cur = new byte[stride], prev = new byte[stride];
            Color32[] px = new Color32[w * h];
            for (int y = 0; y < h; y++)
            {
                int f = raw[y * (stride + 1)];
                for (int i = 0; i < stride; i++)
                {
                    int x = raw[y * (stride + 1) + 1 + i];
                    int a = i >= ch ? cur[i - ch] : 0, b = prev[i], c = i >= ch ? prev[i - ch] : 0;
                    switch (f)
                    {
                        case 1: x += a; break;
                        case 2: x += b; break;
                        case 3: x += (a + b) / 2; break;
                        case 4:
                            int pp = a + b - c, pa = Math.Abs(pp - a), pb = Math.Abs(pp - b), pc = Math.Abs(pp - c);
                            x += pa <= pb && pa <= pc ? a : pb <= pc ? b : c;
                            break;
                    }
                    cur[i] = (byte)x;
                }
                int row = (h - 1 - y) * w;
                for (int x = 0; x < w; x++)
                {
                    int i = x * ch;
                    Color32 c;
                    switch (type)
                    {
                        case 0: c = new Color32(cur[i], cur[i], cur[i], 255); break;
                        case 2: c = new Color32(cur[i], cur[i + 1], cur[i + 2], 255); break;
                        case 3:
                            int k = cur[i] * 3;
                            c = k + 2 < pal.Length ? new Color32(pal[k], pal[k + 1], pal[k + 2], trns != null && cur[i] < trns.Length ? trns[cur[i]] : (byte)255) : new Color32(0, 0, 0, 255);
                            break;
                        case 4: c = new Color32(cur[i], cur[i], cur[i], cur[i + 1]); break;
                        default: c = new Color32(cur[i], cur[i + 1], cur[i + 2], cur[i + 3]); break;
                    }
                    px[row + x] = c;
                }
                byte[] tmp = prev; prev = cur; cur = tmp;
            }
            return px;
        }
    }
}
