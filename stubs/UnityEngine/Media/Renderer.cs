// Stand-ins for Renderer and SkinnedMeshRenderer: they hold materials (a renderer's own copy made on first .material access,
// as in Unity), the enabled flag and sorting values; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_Shared;
        Material m_Instance;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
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
            set { m_Shared = value; m_Instance = value; }
        }
    }

    public class SkinnedMeshRenderer : Renderer { }
}
