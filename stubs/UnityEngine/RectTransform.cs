// Stand-in for UnityEngine.RectTransform: anchors, pivot, size and the anchored position of a UI element.

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        Vector2 ParentSize()
        {
            RectTransform p = parent as RectTransform;
            return (object)p == null ? Vector2.zero : p.rect.size;
        }
        // Where the anchored position is measured from, in the parent's local space.
        Vector2 AnchorReference()
        {
            RectTransform p = parent as RectTransform;
            if ((object)p == null) return Vector2.zero;
            Rect r = p.rect;
            return new Vector2(r.x + r.width * (anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x),
                               r.y + r.height * (anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y));
        }
        public Vector2 anchoredPosition
        {
            get { Vector3 l = localPosition; Vector2 a = AnchorReference(); return new Vector2(l.x - a.x, l.y - a.y); }
            set { Vector2 a = AnchorReference(); localPosition = new Vector3(value.x + a.x, value.y + a.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D
        {
            get { Vector2 a = anchoredPosition; return new Vector3(a.x, a.y, localPosition.z); }
            set { anchoredPosition = new Vector2(value.x, value.y); localPosition = new Vector3(localPosition.x, localPosition.y, value.z); }
        }
        public Rect rect
        {
            get
            {
                Vector2 ps = ParentSize();
                Vector2 size = new Vector2(sizeDelta.x + ps.x * (anchorMax.x - anchorMin.x), sizeDelta.y + ps.y * (anchorMax.y - anchorMin.y));
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }
    }
}
