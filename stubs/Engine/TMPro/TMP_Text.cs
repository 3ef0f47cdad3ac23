// Stand-in for the Unity engine's TextMeshPro package: TMP_Text and TextMeshProUGUI. The text keeps its
// string and style, parses <link> tags into linkInfo, and estimates its preferred size (no glyphs are rendered).
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    [Flags] public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16, SmallCaps = 32, Strikethrough = 64, Superscript = 128, Subscript = 256, Highlight = 512 }

    public class TMP_Asset : ScriptableObject { public int hashCode; public Material material; }
    public class TMP_FontAsset : TMP_Asset { public List<TMP_FontAsset> fallbackFontAssetTable = new List<TMP_FontAsset>(); }

    public class TMP_Settings : ScriptableObject
    {
        static TMP_FontAsset font;
        public static TMP_FontAsset defaultFontAsset => font ??= new TMP_FontAsset { name = "Default Font Asset", material = new Material(Shader.Find("TextMeshPro/Distance Field")) };
    }

    public struct TMP_LinkInfo
    {
        public TMP_Text textComponent;
        public int hashCode;
        public int linkIdFirstCharacterIndex, linkIdLength, linkTextfirstCharacterIndex, linkTextLength;
        internal string id, linkText;
    }

    public class TMP_TextInfo
    {
        public TMP_Text textComponent;
        public int linkCount;
        public TMP_LinkInfo[] linkInfo = new TMP_LinkInfo[0];
        public TMP_TextInfo() { }
        public TMP_TextInfo(TMP_Text textComponent) { this.textComponent = textComponent; }
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = string.Empty;
        [SerializeField] protected float m_fontSize = 36f;
        [SerializeField] protected bool m_enableWordWrapping = true;
        [SerializeField] protected bool m_isRichText = true;
        [SerializeField] protected Vector4 m_margin;
        [NonSerialized] TMP_TextInfo info;

        public virtual string text
        {
            get => m_text;
            set { value ??= ""; if (m_text == value) return; m_text = value; havePropertiesChanged = true; SetVerticesDirty(); SetLayoutDirty(); }
        }
        public float fontSize { get => m_fontSize; set { m_fontSize = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public Color32 outlineColor { get; set; } = new Color32(0, 0, 0, 255);
        public float outlineWidth { get; set; }
        /// <summary>The tint the weather lays over the text (this project's text shader).</summary>
        public Color WeatherColor { get; set; } = Color.white;
        public bool havePropertiesChanged { get; set; }
        public override Texture mainTexture => null;

        public TMP_TextInfo textInfo { get { if (info == null) ForceMeshUpdate(); return info; } }
        public float preferredWidth => TextMeasure.Width(m_text, m_fontSize, m_isRichText) + m_margin.x + m_margin.z;
        public float preferredHeight => TextMeasure.Height(m_text, m_fontSize, 1f, m_enableWordWrapping && rectTransform != null ? rectTransform.rect.width : 0f, m_isRichText);
        public float flexibleWidth => -1f;
        public float flexibleHeight => -1f;
        public float minWidth => 0f;
        public float minHeight => 0f;
        public int layoutPriority => 0;
        public string GetParsedText() => m_isRichText ? TextMeasure.Strip(m_text) : m_text;

        public void SetText(string sourceText) => text = sourceText;
        // "{0:2}" means argument 0 with 2 decimals, as the package formats it

        public virtual void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
            var parsed = GetParsedText();
            info = new TMP_TextInfo(this);
            var links = new List<TMP_LinkInfo>();
            if (m_isRichText)
            {
                int plainIndex = 0, pos = 0;
                foreach (Match m in Regex.Matches(m_text, @"<link(?:=""?([^"">]*)""?)?>(.*?)</link>", RegexOptions.Singleline))
                {
                    plainIndex += TextMeasure.Strip(m_text.Substring(pos, m.Index - pos)).Length;
                    var inner = TextMeasure.Strip(m.Groups[2].Value);
                    links.Add(new TMP_LinkInfo
                    {
                        textComponent = this, id = m.Groups[1].Value, linkText = inner, hashCode = m.Groups[1].Value.GetHashCode(),
                        linkIdFirstCharacterIndex = m.Groups[1].Index, linkIdLength = m.Groups[1].Length,
                        linkTextfirstCharacterIndex = plainIndex, linkTextLength = inner.Length
                    });
                    plainIndex += inner.Length;
                    pos = m.Index + m.Length;
                }
            }
            info.linkInfo = links.ToArray();
            info.linkCount = links.Count;
            havePropertiesChanged = false;
        }
    }

    public class TextMeshProUGUI : TMP_Text, ILayoutElement
    {
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }

    public static class TMP_TextUtilities
    {
        // Links are hit by the text's rect only: with no glyph positions, a point in the rect hits the first link.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            // A rect hit always returns index 0 here, whatever the number of links. TextMeshPro
            // returns the index of the link under the point.
            if (text == null || text.textInfo.linkCount == 0) return -1;
            return RectTransformUtility.RectangleContainsScreenPoint(text.rectTransform, position, camera) ? 0 : -1;
        }
    }
}

namespace TMPro.SpriteAssetUtilities { internal static class UsingOnlyNamespace { } }
