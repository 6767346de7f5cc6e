// Stand-ins for the canvas side of Unity UI: Canvas and CanvasGroup (UnityEngine), CanvasScaler and ContentSizeFitter
// (UnityEngine.UI). Sorting and scaling values are kept.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public float scaleFactor { get; set; } = 1f;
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
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

        [SerializeField] ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField] float m_ScaleFactor = 1f;
        [SerializeField] Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
        [SerializeField] ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [SerializeField] float m_MatchWidthOrHeight;

        public float scaleFactor { get { return m_ScaleFactor; } set { m_ScaleFactor = Mathf.Max(0.01f, value); } }
        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; } }
        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; } }

        // Sets the canvas scale factor each frame from the screen size, as Unity's scaler does.
        protected virtual void Update()
        {
            Canvas c = GetComponent<Canvas>();
            if (c == null) return;
            if (m_UiScaleMode != ScaleMode.ScaleWithScreenSize) { c.scaleFactor = m_ScaleFactor; return; }
            float w = Screen.width / m_ReferenceResolution.x, h = Screen.height / m_ReferenceResolution.y;
            float f;
            if (m_ScreenMatchMode == ScreenMatchMode.Expand) f = Mathf.Min(w, h);
            else if (m_ScreenMatchMode == ScreenMatchMode.Shrink) f = Mathf.Max(w, h);
            else f = (float)System.Math.Pow(2.0, Mathf.Lerp((float)System.Math.Log(w, 2), (float)System.Math.Log(h, 2), m_MatchWidthOrHeight));
            c.scaleFactor = f;
        }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }
        [SerializeField] FitMode m_HorizontalFit = FitMode.Unconstrained;
        public FitMode horizontalFit { get { return m_HorizontalFit; } set { m_HorizontalFit = value; } }

        // Sizes the rect's width to the preferred width of the Text on the same object, once a frame as Unity's layout pass does.
        protected virtual void LateUpdate()
        {
            RectTransform rt = transform as RectTransform;
            Text t = GetComponent<Text>();
            if (rt == null || t == null) return;
            Vector2 s = rt.sizeDelta;
            if (m_HorizontalFit != FitMode.Unconstrained) s.x = m_HorizontalFit == FitMode.PreferredSize ? t.preferredWidth : 0f;
            rt.sizeDelta = s;
        }
    }
}
