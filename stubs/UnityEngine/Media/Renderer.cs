// Stand-ins for Renderer and its kinds: they hold materials (a renderer's own copy made on first .material access,
// as in Unity), the enabled flag and sorting values; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_Shared;
        Material m_Instance;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

        public Material sharedMaterial { get { return m_Shared; } set { m_Shared = value; m_Instance = null; } }
        public Material material
        {
            get
            {
                if (m_Shared == null) return null;
                if (m_Instance == null || m_Instance != m_Shared)
                {
                    m_Instance = new Material(m_Shared);
                    m_Instance.name = m_Shared.name + " (Instance)";
                    m_Shared = m_Instance;
                }
                return m_Instance;
            }
            set { sharedMaterial = value; m_Instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }
}
