// Stand-in for the Unity engine's TextMeshPro package: TMP_InputField. It keeps the text (limit, content type checks),
// shows it in its text component and fires onValueChanged / onEndEdit / onSubmit; keyboard input comes from code or tests.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SelectionEvent : UnityEvent<string> { }

        [SerializeField] protected TMP_Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] private ContentType m_ContentType;
        [SerializeField] private InputType m_InputType;
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] private SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] private SelectionEvent m_OnSelect = new SelectionEvent();
        [SerializeField] private SelectionEvent m_OnDeselect = new SelectionEvent();
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private bool m_ReadOnly;
        [SerializeField] private char m_AsteriskChar = '*';
        bool focused;

        public Graphic placeholder { get => m_Placeholder; set { m_Placeholder = value; UpdateLabel(); } }
        public bool isFocused => focused;
        public int caretPosition { get; set; }
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public SelectionEvent onSelect { get => m_OnSelect; set => m_OnSelect = value; }
        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public string text { get => m_Text; set => SetText(value, true); }

        void SetText(string value, bool sendCallback)
        {
            value ??= "";
            // Only the numeric types are filtered here, and every '.' is kept for DecimalNumber.
            // TMP_InputField also validates Alphanumeric, Name and EmailAddress, and lets through
            // only one decimal separator.
            if (m_ContentType == ContentType.IntegerNumber || m_ContentType == ContentType.DecimalNumber || m_ContentType == ContentType.Pin)
            {
                var sb = new System.Text.StringBuilder();
                foreach (var c in value)
                    if (char.IsDigit(c) || (c == '-' && sb.Length == 0 && m_ContentType != ContentType.Pin) || (c == '.' && m_ContentType == ContentType.DecimalNumber)) sb.Append(c);
                value = sb.ToString();
            }
            if (m_CharacterLimit > 0 && value.Length > m_CharacterLimit) value = value.Substring(0, m_CharacterLimit);
            if (m_Text == value) return;
            m_Text = value;
            caretPosition = Math.Min(caretPosition, value.Length);
            UpdateLabel();
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }
        void UpdateLabel()
        {
            if (m_TextComponent != null)
                m_TextComponent.text = m_ContentType == ContentType.Password || m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }
        protected override void OnEnable() { base.OnEnable(); UpdateLabel(); }
        protected override void OnDisable() { focused = false; base.OnDisable(); }

        /// <summary>
        /// Focus is set at once here. TMP_InputField defers activation to its next update.
        /// </summary>
        public void ActivateInputField() { if (!m_ReadOnly && IsActive() && IsInteractable()) focused = true; }
        public void DeactivateInputField(bool clearSelection = false)
        {
            if (!focused) return;
            focused = false;
            m_OnEndEdit.Invoke(m_Text);
        }
        public override void OnSelect(BaseEventData eventData) { base.OnSelect(eventData); ActivateInputField(); m_OnSelect.Invoke(m_Text); }
        public override void OnDeselect(BaseEventData eventData) { DeactivateInputField(); m_OnDeselect.Invoke(m_Text); base.OnDeselect(eventData); }
        public virtual void OnPointerClick(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) ActivateInputField(); }
        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnSubmit.Invoke(m_Text);
            DeactivateInputField();
        }
    }
}
