// Stand-ins for Material (named properties kept in tables), Shader (found by name) and Graphics (no GPU here).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        /// <summary>
        /// Never returns null here; Unity's Shader.Find gives null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_Colors;
        readonly Dictionary<string, float> m_Floats;
        readonly Dictionary<string, Vector2> m_Scales;
        public Shader shader { get; set; }

        public Material(Shader shader)
        {
            if (shader == null) throw new System.ArgumentNullException("shader");
            this.shader = shader;
            name = shader.name;
            m_Colors = new Dictionary<string, Color>(); m_Floats = new Dictionary<string, float>();
            m_Scales = new Dictionary<string, Vector2>();
        }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_Colors = new Dictionary<string, Color>(source.m_Colors); m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Scales = new Dictionary<string, Vector2>(source.m_Scales);
        }

        public void SetColor(string name, Color value) { m_Colors[name] = value; }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public void SetTextureScale(string name, Vector2 value) { m_Scales[name] = value; }
    }

    public static class Graphics
    {
        /// <summary>
        /// Empty, so dest keeps its contents; Unity's Blit draws source into dest.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}
