// Stand-ins for Material (named properties kept in tables), Shader (found by name) and Graphics (no GPU here).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_Colors;
        readonly Dictionary<string, float> m_Floats;
        readonly Dictionary<string, Texture> m_Textures;
        readonly Dictionary<string, Vector2> m_Scales;
        public Shader shader { get; set; }

        public Material(Shader shader)
        {
            if (shader == null) throw new System.ArgumentNullException("shader");
            this.shader = shader;
            name = shader.name;
            m_Colors = new Dictionary<string, Color>(); m_Floats = new Dictionary<string, float>();
            m_Textures = new Dictionary<string, Texture>(); m_Scales = new Dictionary<string, Vector2>();
        }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_Colors = new Dictionary<string, Color>(source.m_Colors); m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Textures = new Dictionary<string, Texture>(source.m_Textures); m_Scales = new Dictionary<string, Vector2>(source.m_Scales);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetColor(string name, Color value) { m_Colors[name] = value; }
        public Color GetColor(string name) { Color c; return m_Colors.TryGetValue(name, out c) ? c : new Color(1f, 1f, 1f, 1f); }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { float f; m_Floats.TryGetValue(name, out f); return f; }
        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public Texture GetTexture(string name) { Texture t; m_Textures.TryGetValue(name, out t); return t; }
        public void SetTextureScale(string name, Vector2 value) { m_Scales[name] = value; }
        public Vector2 GetTextureScale(string name) { Vector2 v; return m_Scales.TryGetValue(name, out v) ? v : Vector2.one; }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}
