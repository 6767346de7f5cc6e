// Stand-ins for the canvas side of Unity UI: Canvas and CanvasGroup (UnityEngine), CanvasScaler and ContentSizeFitter
// (UnityEngine.UI). Sorting, reference size and match values are kept.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        [SerializeField] Vector2 m_ReferenceResolution;
        [SerializeField] float m_MatchWidthOrHeight;

        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }
        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, PreferredSize }
        [SerializeField] FitMode m_HorizontalFit;
        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }

        // Sizes the rect's width to the preferred width of the Text on the same object, once a frame as Unity's layout pass does.
        protected virtual void LateUpdate()
        {
            RectTransform rt = transform as RectTransform;
            Text t = GetComponent<Text>();
            if (rt == null || t == null) return;
            Vector2 s = rt.sizeDelta;
            if (m_HorizontalFit == FitMode.PreferredSize) s.x = t.preferredWidth;
            rt.sizeDelta = s;
        }
    }
}
