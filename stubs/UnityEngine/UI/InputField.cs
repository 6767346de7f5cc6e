// Stand-ins for UnityEngine.UI.InputField and ScrollRect: the field's text (limited, and digits only for an integer
// field, when it is set), its events and its label; the scroll view's normalised position.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum ContentType { Standard, IntegerNumber }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] ContentType m_ContentType;
        [SerializeField] int m_CharacterLimit;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] protected string m_Text = string.Empty;

        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } }
        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }
        public ContentType contentType { get { return m_ContentType; } set { m_ContentType = value; } }

        // The text keeps at most characterLimit characters (when set) and, for an integer field, digits and a leading minus.
        public string text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value) return;
                string t = string.Empty;
                foreach (char c in value == null ? string.Empty : value)
                {
                    if (m_CharacterLimit > 0 && t.Length >= m_CharacterLimit) break;
                    if (m_ContentType == ContentType.IntegerNumber && !(c >= '0' && c <= '9') && !(c == '-' && t.Length == 0)) continue;
                    t += c;
                }
                m_Text = t;
                m_OnValueChanged.Invoke(m_Text);
                UpdateLabel();
            }
        }

        // The label shows the text.
        void UpdateLabel()
        {
            if ((object)m_TextComponent != null) m_TextComponent.text = m_Text;
        }

        protected override void OnEnable() { base.OnEnable(); UpdateLabel(); }
    }

    // No content is laid out here, so a scroll view keeps its normalised positions as they are set.
    public class ScrollRect : UIBehaviour
    {
        [SerializeField] bool m_Vertical = true;

        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public float horizontalNormalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; }
    }
}
