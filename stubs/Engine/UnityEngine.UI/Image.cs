// Stand-in for the Unity engine: Image and RawImage (they keep sprite/texture, fill and type; blank art draws nothing).
using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// Image and RawImage store sprite, texture, fill and UV settings and dirty the graphic on
    /// change, but neither overrides the mesh step, so both draw Graphic's plain quad: Unity's
    /// sliced, tiled and filled shapes, fillAmount and uvRect never reach the mesh. pixelsPerUnit
    /// divides by a fixed 100, not the canvas's reference pixels per unit.
    /// </summary>
    public class Image : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        [SerializeField] private Sprite m_Sprite;
        [NonSerialized] private Sprite m_OverrideSprite;
        [SerializeField] private Type m_Type;
        [SerializeField] private float m_FillAmount = 1f;
        [SerializeField] private float m_PixelsPerUnitMultiplier = 1f;

        public Sprite sprite { get => m_Sprite; set { if (m_Sprite != value) { m_Sprite = value; SetAllDirty(); } } }
        public Sprite overrideSprite { get => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; set { m_OverrideSprite = value; SetAllDirty(); } }
        public Type type { get => m_Type; set { m_Type = value; SetVerticesDirty(); } }
        public float fillAmount { get => m_FillAmount; set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
        public float pixelsPerUnit => overrideSprite != null ? overrideSprite.pixelsPerUnit / 100f * m_PixelsPerUnitMultiplier : 1f;
        public override Texture mainTexture => overrideSprite != null ? overrideSprite.texture : null;

        public override void SetNativeSize()
        {
            var s = overrideSprite;
            if (s == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = s.rect.size / pixelsPerUnit;
            SetAllDirty();
        }
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) => true;

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0f;
        public virtual float preferredWidth => overrideSprite != null ? overrideSprite.rect.size.x / pixelsPerUnit : 0f;
        public virtual float flexibleWidth => -1f;
        public virtual float minHeight => 0f;
        public virtual float preferredHeight => overrideSprite != null ? overrideSprite.rect.size.y / pixelsPerUnit : 0f;
        public virtual float flexibleHeight => -1f;
        public virtual int layoutPriority => 0;
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);
        public Texture texture { get => m_Texture; set { if (m_Texture != value) { m_Texture = value; SetMaterialDirty(); } } }
        public Rect uvRect { get => m_UVRect; set { m_UVRect = value; SetVerticesDirty(); } }
        public override Texture mainTexture => m_Texture;
        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(m_Texture.width * uvRect.width, m_Texture.height * uvRect.height);
        }
    }

    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera); }
}
