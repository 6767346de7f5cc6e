// Stand-ins for UnityEngine.UI's mesh effects: UIVertex, VertexHelper, BaseMeshEffect and Shadow. Nothing is
// drawn: the vertex list holds what a mesh effect reads and writes back, and Shadow keeps its colour.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        List<UIVertex> m_Verts = new List<UIVertex>();

        public int currentVertCount { get { return m_Verts.Count; } }

        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { m_Verts[i] = vertex; }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : UIBehaviour
    {
        [SerializeField] Color m_EffectColor;

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }
    }
}
