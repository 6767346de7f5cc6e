// Stand-ins for UnityEngine.UI.InputField and ScrollRect: the field's text (validated and limited as Unity does when
// it is set), its events and its label; the scroll view's content position, normalised position and inertia.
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
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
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

        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; UpdateLabel(); } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public OnValidateInput onValidateInput { get; set; }
        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }
        public InputType inputType { get { return m_InputType; } set { m_InputType = value; } }
        public LineType lineType { get { return m_LineType; } set { m_LineType = value; } }
        public CharacterValidation characterValidation { get { return m_CharacterValidation; } set { m_CharacterValidation = value; } }
        public char asteriskChar { get { return m_AsteriskChar; } set { m_AsteriskChar = value; UpdateLabel(); } }
        public bool isFocused { get { return false; } }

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
                if (onValidateInput != null || m_CharacterValidation != CharacterValidation.None)
                {
                    string t = string.Empty;
                    OnValidateInput validator = onValidateInput ?? Validate;
                    int n = m_CharacterLimit > 0 ? Math.Min(m_CharacterLimit, value.Length) : value.Length;
                    for (int i = 0; i < n; i++)
                    {
                        char c = validator(t, t.Length, value[i]);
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

    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        [SerializeField] bool m_Horizontal = true;
        [SerializeField] bool m_Vertical = true;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] bool m_Inertia = true;
        [SerializeField] float m_DecelerationRate = 0.135f;
        [SerializeField] float m_ScrollSensitivity = 1f;
        [SerializeField] Scrollbar m_HorizontalScrollbar;
        [SerializeField] Scrollbar m_VerticalScrollbar;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_Velocity;
        bool m_Dragging;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport { get { return m_Viewport; } set { m_Viewport = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
        public bool inertia { get { return m_Inertia; } set { m_Inertia = value; } }
        public float decelerationRate { get { return m_DecelerationRate; } set { m_DecelerationRate = value; } }
        public float scrollSensitivity { get { return m_ScrollSensitivity; } set { m_ScrollSensitivity = value; } }
        public Scrollbar horizontalScrollbar { get { return m_HorizontalScrollbar; } set { m_HorizontalScrollbar = value; } }
        public Scrollbar verticalScrollbar { get { return m_VerticalScrollbar; } set { m_VerticalScrollbar = value; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        RectTransform ViewRect { get { return (object)m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        // Content extent on an axis, in the view's space (the content is a child of the view).
        void Extents(int axis, out float viewMin, out float viewSize, out float contentMin, out float contentSize)
        {
            Rect v = ViewRect.rect, c = m_Content.rect;
            Vector3 p = m_Content.localPosition;
            viewMin = axis == 0 ? v.x : v.y;
            viewSize = axis == 0 ? v.width : v.height;
            contentMin = axis == 0 ? p.x + c.x : p.y + c.y;
            contentSize = axis == 0 ? c.width : c.height;
        }

        float GetNormalized(int axis)
        {
            if ((object)m_Content == null) return 0f;
            float vMin, vSize, cMin, cSize;
            Extents(axis, out vMin, out vSize, out cMin, out cSize);
            if (cSize <= vSize) return vMin > cMin ? 1f : 0f;
            return (vMin - cMin) / (cSize - vSize);
        }

        void SetNormalized(float value, int axis, bool send)
        {
            if ((object)m_Content == null) return;
            float vMin, vSize, cMin, cSize;
            Extents(axis, out vMin, out vSize, out cMin, out cSize);
            float offset = vMin - value * (cSize - vSize) - cMin;
            if (Mathf.Abs(offset) < 0.01f) return;
            Vector3 p = m_Content.localPosition;
            if (axis == 0) p.x += offset; else p.y += offset;
            m_Content.localPosition = p;
            m_Velocity = Vector2.zero;
            if (send) ContentMoved();
        }

        public float horizontalNormalizedPosition { get { return GetNormalized(0); } set { SetNormalized(value, 0, true); } }
        public float verticalNormalizedPosition { get { return GetNormalized(1); } set { SetNormalized(value, 1, true); } }
        public Vector2 normalizedPosition
        {
            get { return new Vector2(GetNormalized(0), GetNormalized(1)); }
            set { SetNormalized(value.x, 0, false); SetNormalized(value.y, 1, false); ContentMoved(); }
        }

        public void StopMovement() { m_Velocity = Vector2.zero; }

        void ContentMoved()
        {
            Vector2 n = normalizedPosition;
            if ((object)m_HorizontalScrollbar != null) m_HorizontalScrollbar.value = n.x;
            if ((object)m_VerticalScrollbar != null) m_VerticalScrollbar.value = n.y;
            m_OnValueChanged.Invoke(n);
        }

        void Move(Vector2 delta)
        {
            if ((object)m_Content == null) return;
            if (!m_Horizontal) delta.x = 0f;
            if (!m_Vertical) delta.y = 0f;
            if (delta == Vector2.zero) return;
            m_Content.anchoredPosition = m_Content.anchoredPosition + delta;
            if (m_MovementType != MovementType.Unrestricted)
            {
                for (int axis = 0; axis < 2; axis++)
                {
                    float n = GetNormalized(axis);
                    if (n < 0f || n > 1f) SetNormalized(Mathf.Clamp01(n), axis, false);
                }
            }
            ContentMoved();
        }

        public virtual void OnBeginDrag(PointerEventData eventData) { if (IsActive()) { m_Dragging = true; m_Velocity = Vector2.zero; } }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !IsActive()) return;
            Move(eventData.delta);
            if (Time.deltaTime > 0f) m_Velocity = eventData.delta / Time.deltaTime;
        }
        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }
        public virtual void OnScroll(PointerEventData eventData)
        {
            if (!IsActive()) return;
            Vector2 d = eventData.scrollDelta;
            d.y *= -1f;
            Move(d * m_ScrollSensitivity);
        }

        // After a drag the content keeps its speed and slows down by decelerationRate per second.
        protected virtual void LateUpdate()
        {
            if (m_Dragging || m_Velocity == Vector2.zero) return;
            float dt = Time.deltaTime;
            if (!m_Inertia || dt <= 0f) { m_Velocity = Vector2.zero; return; }
            m_Velocity *= (float)Math.Pow(m_DecelerationRate, dt);
            if (m_Velocity.magnitude < 1f) { m_Velocity = Vector2.zero; return; }
            Vector2 keep = m_Velocity;
            Move(m_Velocity * dt);
            m_Velocity = keep;
        }
    }
}
