// Stand-in for the Unity engine: Text (legacy UI text). It keeps the string and style; its preferred size is an
// estimate from the characters (no font rasterizing here).
using System;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
}

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        [TextArea(3, 10)][SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private float m_LineSpacing = 1f;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private HorizontalWrapMode m_HorizontalOverflow;

        public virtual string text { get => m_Text; set { value ??= ""; if (m_Text != value) { m_Text = value; SetVerticesDirty(); SetLayoutDirty(); } } }
        /// <summary>
        /// Unity returns the font material's texture when a font is set, while this stub always
        /// gives null.
        /// </summary>
        public override Texture mainTexture => null;

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0f;
        /// <summary>
        /// The width comes from a per-character estimate with no font, so it differs from Unity's
        /// font metrics.
        /// </summary>
        public virtual float preferredWidth => TextMeasure.Width(m_Text, m_FontSize, m_RichText);
        public virtual float flexibleWidth => -1f;
        public virtual float minHeight => 0f;
        public virtual float preferredHeight
        {
            get
            {
                float w = m_HorizontalOverflow == HorizontalWrapMode.Wrap && rectTransform != null ? rectTransform.rect.width : 0f;
                return TextMeasure.Height(m_Text, m_FontSize, m_LineSpacing, w, m_RichText);
            }
        }
        public virtual float flexibleHeight => -1f;
        public virtual int layoutPriority => 0;
    }

    // Text size estimate: wide (CJK) characters take a full em, others half of it; rich-text tags take nothing.
    internal static class TextMeasure
    {
        internal static string Strip(string s)
        {
            if (string.IsNullOrEmpty(s) || s.IndexOf('<') < 0) return s ?? "";
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                int close = s[i] == '<' ? s.IndexOf('>', i) : -1;
                if (close > i) { i = close; continue; }
                sb.Append(s[i]);
            }
            return sb.ToString();
        }
        static float CharWidth(char c, float size) => c >= 0x2E80 ? size : size * 0.5f;
        internal static float Width(string s, float size, bool rich)
        {
            float max = 0f, w = 0f;
            foreach (var c in rich ? Strip(s) : s ?? "")
            {
                if (c == '\n') { max = Mathf.Max(max, w); w = 0f; continue; }
                w += CharWidth(c, size);
            }
            return Mathf.Max(max, w);
        }
        internal static float Height(string s, float size, float lineSpacing, float wrapWidth, bool rich)
        {
            int lines = 1; float w = 0f;
            foreach (var c in rich ? Strip(s) : s ?? "")
            {
                if (c == '\n') { lines++; w = 0f; continue; }
                float cw = CharWidth(c, size);
                if (wrapWidth > 0f && w + cw > wrapWidth && w > 0f) { lines++; w = 0f; }
                w += cw;
            }
            return lines * size * Mathf.Max(lineSpacing, 0.01f) * 1.2f;
        }
    }
}
