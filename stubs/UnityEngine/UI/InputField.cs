// Stand-ins for UnityEngine.UI.InputField and ScrollRect: the field's text (validated and limited as Unity does when
// it is set), its events and its label; the scroll view's normalised position.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public enum ContentType { Standard = 0, Autocorrected = 1, IntegerNumber = 2, DecimalNumber = 3, Alphanumeric = 4, Name = 5, EmailAddress = 6, Password = 7, Pin = 8, Custom = 9 }
        public enum InputType { Standard = 0, AutoCorrect = 1, Password = 2 }
        public enum CharacterValidation { None = 0, Integer = 1, Decimal = 2, Alphanumeric = 3, Name = 4, EmailAddress = 5 }
        public enum LineType { SingleLine = 0, MultiLineSubmit = 1, MultiLineNewline = 2 }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] ContentType m_ContentType = ContentType.Standard;
        [SerializeField] InputType m_InputType = InputType.Standard;
        [SerializeField] char m_AsteriskChar = '*';
        [SerializeField] LineType m_LineType = LineType.SingleLine;
        [SerializeField] CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] int m_CharacterLimit;
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] protected string m_Text = string.Empty;

        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } }
        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }

        // Setting the content type sets the validation, line and input types that go with it.
        public ContentType contentType
        {
            get { return m_ContentType; }
            set
            {
                m_ContentType = value;
                switch (value)
                {
                    case ContentType.IntegerNumber: case ContentType.Pin: Apply(LineType.SingleLine, InputType.Standard, CharacterValidation.Integer); break;
                    case ContentType.DecimalNumber: Apply(LineType.SingleLine, InputType.Standard, CharacterValidation.Decimal); break;
                    case ContentType.Alphanumeric: Apply(LineType.SingleLine, InputType.Standard, CharacterValidation.Alphanumeric); break;
                    case ContentType.Name: Apply(LineType.SingleLine, InputType.Standard, CharacterValidation.Name); break;
                    case ContentType.EmailAddress: Apply(LineType.SingleLine, InputType.Standard, CharacterValidation.EmailAddress); break;
                    case ContentType.Password: Apply(LineType.SingleLine, InputType.Password, CharacterValidation.None); break;
                    case ContentType.Autocorrected: Apply(m_LineType, InputType.AutoCorrect, CharacterValidation.None); break;
                    case ContentType.Standard: Apply(m_LineType, InputType.Standard, CharacterValidation.None); break;
                }
                if (value == ContentType.Pin) m_InputType = InputType.Password;
                UpdateLabel();
            }
        }
        void Apply(LineType line, InputType input, CharacterValidation validation)
        {
            m_LineType = line; m_InputType = input; m_CharacterValidation = validation;
        }

        public string text
        {
            get { return m_Text; }
            set
            {
                if (m_Text == value) return;
                if (value == null) value = string.Empty;
                value = value.Replace("\0", string.Empty);
                if (m_LineType == LineType.SingleLine) value = value.Replace("\n", string.Empty).Replace("\t", string.Empty);
                if (m_CharacterValidation != CharacterValidation.None)
                {
                    string t = string.Empty;
                    int n = m_CharacterLimit > 0 ? Math.Min(m_CharacterLimit, value.Length) : value.Length;
                    for (int i = 0; i < n; i++)
                    {
                        char c = Validate(t, t.Length, value[i]);
                        if (c != 0) t += c;
                    }
                    m_Text = t;
                }
                else m_Text = m_CharacterLimit > 0 && value.Length > m_CharacterLimit ? value.Substring(0, m_CharacterLimit) : value;
                m_OnValueChanged.Invoke(m_Text);
                UpdateLabel();
            }
        }

        protected char Validate(string text, int pos, char ch)
        {
            switch (m_CharacterValidation)
            {
                case CharacterValidation.Integer:
                    if (ch >= '0' && ch <= '9') return ch;
                    return ch == '-' && pos == 0 && text.IndexOf('-') < 0 ? ch : '\0';
                case CharacterValidation.Decimal:
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0 && text.IndexOf('-') < 0) return ch;
                    return ch == '.' && text.IndexOf('.') < 0 ? ch : '\0';
                case CharacterValidation.Alphanumeric:
                    return char.IsLetterOrDigit(ch) && ch < 0x80 ? ch : '\0';
                case CharacterValidation.Name:
                    return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : '\0';
                case CharacterValidation.EmailAddress:
                    return ch > ' ' && ch < 0x7f && "()<>,;:\\\"[]".IndexOf(ch) < 0 && (ch != '@' || text.IndexOf('@') < 0) ? ch : '\0';
            }
            return ch;
        }

        // The label shows the text (masked for passwords); the placeholder shows while it is empty.
        void UpdateLabel()
        {
            if ((object)m_TextComponent != null)
                m_TextComponent.text = m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            if ((object)m_Placeholder != null) m_Placeholder.enabled = m_Text.Length == 0;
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
