// Stand-ins for UnityEngine.UI's graphics: Graphic, Text, Image and RawImage. Nothing is drawn;
// they keep what the code sets (text, sprite, colour, fill) and size themselves from it where Unity would.
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = new Color(1f, 1f, 1f, 1f);
        [SerializeField] bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        public virtual void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] int m_FontSize = 14;
        [SerializeField] bool m_RichText = true;
        [SerializeField] float m_LineSpacing = 1f;

        static readonly Regex s_tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>");

        public virtual string text { get { return m_Text; } set { m_Text = value ?? string.Empty; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public float lineSpacing { get { return m_LineSpacing; } set { m_LineSpacing = value; } }

        string[] Lines()
        {
            string t = m_RichText ? s_tags.Replace(m_Text, string.Empty) : m_Text;
            return t.Split('\n');
        }
        // A fixed-width metric: half the font size for an ASCII character, the full size for any other (CJK).
        public virtual float preferredWidth
        {
            get
            {
                float max = 0f;
                foreach (string line in Lines())
                {
                    float w = 0f;
                    foreach (char ch in line) w += ch < 0x80 ? m_FontSize * 0.5f : m_FontSize;
                    if (w > max) max = w;
                }
                return max;
            }
        }
    }

    public class Image : Graphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

        [SerializeField] Sprite m_Sprite;
        [SerializeField] Type m_Type = Type.Simple;
        [SerializeField] FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Type type { get { return m_Type; } set { m_Type = value; } }
        public FillMethod fillMethod { get { return m_FillMethod; } set { m_FillMethod = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

        /// <summary>
        /// Unity divides the sprite's rect by its pixels per unit over the canvas's reference
        /// pixels per unit, while this stub uses the rect's pixel size as it is, so sizes match
        /// only where those two values are equal.
        /// </summary>
        public override void SetNativeSize()
        {
            Sprite s = m_Sprite;
            RectTransform rt = rectTransform;
            if (s == null || (object)rt == null) return;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(s.rect.width, s.rect.height);
        }
    }

    public class RawImage : Graphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get { return m_Texture; } set { m_Texture = value; } }

        /// <summary>
        /// Unity rounds each native dimension to a whole number, while this stub keeps the
        /// fractional product, so a 100-pixel texture with a uvRect width of 0.333 gives 33.3 here
        /// and 33 in Unity.
        /// </summary>
        public override void SetNativeSize()
        {
            RectTransform rt = rectTransform;
            if (m_Texture == null || (object)rt == null) return;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
        }
    }
}
