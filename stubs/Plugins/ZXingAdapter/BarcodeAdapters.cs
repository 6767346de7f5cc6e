// Adapter between Unity's Color32[] pixels and the real ZXing.Net (which serves no Unity-specific reader or
// writer for .NET): ZXing.BarcodeReader decodes a Color32[] image, ZXing.BarcodeWriter renders to Color32[].
// Unity pixel arrays run bottom row first; ZXing's images run top row first, so rows are flipped both ways.
using UnityEngine;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing
{
    public class BarcodeReader : BarcodeReaderGeneric
    {
        // Unity's ZXing build had TryInverted on the reader; ZXing.Net keeps it in Options.
        public new bool TryInverted { get { return Options.TryInverted; } set { Options.TryInverted = value; } }

        public Result Decode(Color32[] colors, int width, int height)
        {
            byte[] gray = new byte[width * height];
            for (int y = 0; y < height; y++)
            {
                int src = (height - 1 - y) * width;
                int dst = y * width;
                for (int x = 0; x < width; x++)
                {
                    Color32 c = colors[src + x];
                    gray[dst + x] = (byte)((c.r * 299 + c.g * 587 + c.b * 114) / 1000);
                }
            }
            return Decode(new RGBLuminanceSource(gray, width, height, RGBLuminanceSource.BitmapFormat.Gray8));
        }
    }

    public class BarcodeWriter : BarcodeWriter<Color32[]>
    {
        public BarcodeWriter()
        {
            Renderer = new Color32Renderer();
        }

        class Color32Renderer : IBarcodeRenderer<Color32[]>
        {
            public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content)
            {
                return Render(matrix, format, content, null);
            }

            public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
            {
                int w = matrix.Width, h = matrix.Height;
                Color32 black = new Color32(0, 0, 0, 255), white = new Color32(255, 255, 255, 255);
                Color32[] pixels = new Color32[w * h];
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                        pixels[(h - 1 - y) * w + x] = matrix[x, y] ? black : white;
                return pixels;
            }
        }
    }
}
