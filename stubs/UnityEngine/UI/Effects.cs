// Stand-ins for UnityEngine.UI's mesh effects: UIVertex, VertexHelper, BaseMeshEffect and Shadow. The mesh
// is plain data: a list of vertices and triangle indices that the effects edit.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper : System.IDisposable
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Verts.Count; } }

        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }
        public void SetUIVertex(UIVertex vertex, int i) { m_Verts[i] = vertex; }
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            UIVertex v = new UIVertex();
            v.position = position; v.color = color; v.uv0 = uv0;
            m_Verts.Add(v);
        }
        public void AddTriangle(int idx0, int idx1, int idx2) { m_Indices.Add(idx0); m_Indices.Add(idx1); m_Indices.Add(idx2); }
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in m_Indices) stream.Add(m_Verts[i]);
        }
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            for (int i = 0; i + 2 < verts.Count; i += 3)
            {
                int b = m_Verts.Count;
                m_Verts.Add(verts[i]); m_Verts.Add(verts[i + 1]); m_Verts.Add(verts[i + 2]);
                AddTriangle(b, b + 1, b + 2);
            }
        }
        public void Dispose() { Clear(); }
    }

    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        [SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField] Vector2 m_EffectDistance = new Vector2(1f, -1f);
        [SerializeField] bool m_UseGraphicAlpha = true;

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; } }

        // Puts a tinted copy of the triangles, offset by (x, y), under the original ones.
        void ApplyShadow(List<UIVertex> verts, int start, int end, float x, float y)
        {
            Color32 c = m_EffectColor;
            for (int i = start; i < end; i++)
            {
                UIVertex v = verts[i];
                verts.Add(v);
                Color32 n = c;
                if (m_UseGraphicAlpha) n.a = (byte)(n.a * v.color.a / 255);
                v.position = new Vector3(v.position.x + x, v.position.y + y, v.position.z);
                v.color = n;
                verts[i] = v;
            }
        }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            ApplyShadow(verts, 0, verts.Count, m_EffectDistance.x, m_EffectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
