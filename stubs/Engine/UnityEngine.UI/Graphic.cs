// Stand-in for the Unity engine: Graphic and MaskableGraphic, the base of UI visuals. A graphic keeps its colour and
// material; when marked dirty the canvas rebuild runs OnPopulateMesh and the mesh modifiers; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Graphic keeps colour and material and queues itself for rebuild when dirtied. At PreRender
    /// it fills the shared mesh through OnPopulateMesh and the enabled mesh modifiers, then passes
    /// that mesh and the modified material to the CanvasRenderer.
    /// </summary>
    public interface IMeshModifier { void ModifyMesh(Mesh mesh); void ModifyMesh(VertexHelper verts); }
    public interface IMaterialModifier { Material GetModifiedMaterial(Material baseMaterial); }
    public interface IMaskable { void RecalculateMasking(); }
    public interface IClippable { GameObject gameObject { get; } void RecalculateClipping(); RectTransform rectTransform { get; } void Cull(Rect clipRect, bool validRect); void SetClipRect(Rect value, bool validRect); }

    [RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        static Material defaultGraphicMaterial;
        static Mesh workerMesh;
        protected static VertexHelper s_VertexHelper = new VertexHelper();
        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;
        [NonSerialized] bool vertsDirty, materialDirty;

        static Material defaultMaterialStatic => defaultGraphicMaterial ??= new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
        protected static Mesh workerMeshStatic => workerMesh ??= new Mesh { name = "Shared UI Mesh" };

        public virtual Color color { get => m_Color; set { if (m_Color != value) { m_Color = value; SetVerticesDirty(); } } }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public virtual Material defaultMaterial => defaultMaterialStatic;
        public virtual Material material { get => m_Material != null ? m_Material : defaultMaterial; set { if (m_Material != value) { m_Material = value; SetMaterialDirty(); } } }
        public virtual Material materialForRendering
        {
            get
            {
                var m = material;
                foreach (var mod in GetComponents<IMaterialModifier>()) if (!(mod is Behaviour b) || b.enabled) m = mod.GetModifiedMaterial(m);
                return m;
            }
        }
        public virtual Texture mainTexture => null;
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();

        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild(rectTransform); }
        public virtual void SetVerticesDirty()
        {
            if (!IsActive()) return;
            vertsDirty = true;
            CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
        }
        public virtual void SetMaterialDirty()
        {
            if (!IsActive()) return;
            materialDirty = true;
            CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
        }

        protected override void OnEnable() { base.OnEnable(); SetAllDirty(); }
        protected override void OnDisable() { CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this); base.OnDisable(); }
        protected override void OnRectTransformDimensionsChange() { SetVerticesDirty(); }
        protected override void OnTransformParentChanged() { base.OnTransformParentChanged(); SetAllDirty(); }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender) return;
            if (vertsDirty) { UpdateGeometry(); vertsDirty = false; }
            if (materialDirty) { UpdateMaterial(); materialDirty = false; }
        }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }
        protected virtual void UpdateMaterial() => canvasRenderer.SetMaterial(materialForRendering, mainTexture);
        protected virtual void UpdateGeometry()
        {
            var mesh = workerMeshStatic;
            if (rectTransform != null && rectTransform.rect.width >= 0f && rectTransform.rect.height >= 0f) OnPopulateMesh(s_VertexHelper);
            else s_VertexHelper.Clear();
            foreach (var c in GetComponents<IMeshModifier>())
                if (!(c is Behaviour b) || b.enabled) c.ModifyMesh(s_VertexHelper);
            s_VertexHelper.FillMesh(mesh);
            canvasRenderer.SetMesh(mesh);
        }
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            var r = GetPixelAdjustedRect();
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector4(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector4(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector4(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector4(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
        public Rect GetPixelAdjustedRect() => rectTransform != null ? rectTransform.rect : default;
        public virtual void SetNativeSize() { }
        /// <summary>
        /// Only the rectangle test runs here; Unity also consults any ICanvasRaycastFilter
        /// components on the graphic and its parents, such as Image's alpha test, before reporting
        /// a hit.
        /// </summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) => isActiveAndEnabled && raycastTarget && RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        /// <summary>
        /// The colour is applied at once, ignoring duration and ignoreTimeScale, where Unity tweens
        /// the CanvasRenderer colour over the duration.
        /// </summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            var c = canvasRenderer.GetColor();
            if (useRGB) { c.r = targetColor.r; c.g = targetColor.g; c.b = targetColor.b; }
            if (useAlpha) c.a = targetColor.a;
            canvasRenderer.SetColor(c);
        }
    }

    public abstract class MaskableGraphic : Graphic, IMaskable, IMaterialModifier, IClippable
    {
        /// <summary>
        /// These hooks return the base material or do nothing, unlike Unity, so masked graphics get
        /// no stencil material and clipping and culling never happen.
        /// </summary>
        public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
        public virtual void RecalculateMasking() => SetMaterialDirty();
        public virtual void RecalculateClipping() { }
        public virtual void Cull(Rect clipRect, bool validRect) { }
        public virtual void SetClipRect(Rect value, bool validRect) { }
    }
}
