// Stand-ins for Unity's textures and sprites: Texture, Texture2D (a real Color32 pixel buffer, rows bottom-up as in
// Unity, with PNG read and write through the BigGustave package), RenderTexture, WebCamTexture (no camera here),
// Sprite and Font.
using System;
using System.IO;
using BigGustave;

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

        // Replaces size and pixels with a decoded PNG; other data is refused and leaves the texture as it was.
        // PNG rows run top-down, Unity's bottom-up.
        public bool LoadImage(byte[] data)
        {
            Png png;
            try { png = Png.Open(new MemoryStream(data)); }
            catch (Exception) { return false; }
            int w = png.Width, h = png.Height;
            Color32[] px = new Color32[w * h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    Pixel p = png.GetPixel(x, h - 1 - y);
                    px[y * w + x] = new Color32(p.R, p.G, p.B, p.A);
                }
            m_Width = w; m_Height = h; m_Pixels = px;
            return true;
        }
        public byte[] EncodeToPNG()
        {
            PngBuilder b = PngBuilder.Create(m_Width, m_Height, true);
            for (int y = 0; y < m_Height; y++)
                for (int x = 0; x < m_Width; x++)
                {
                    Color32 c = m_Pixels[y * m_Width + x];
                    b.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, m_Height - 1 - y);
                }
            MemoryStream o = new MemoryStream();
            b.Save(o);
            return o.ToArray();
        }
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

        // As Unity's, refuses a rect that reaches past the texture.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture != null && (rect.x + rect.width > texture.width || rect.y + rect.height > texture.height))
                throw new ArgumentException(string.Format("Could not create sprite ({0}, {1}, {2}, {3}) from a {4}x{5} texture.", rect.x, rect.y, rect.width, rect.height, texture.width, texture.height));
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
}
