// Stand-in for the Unity engine: the UI layout system (layout elements, horizontal/vertical/grid groups,
// ContentSizeFitter, LayoutRebuilder). Marked layouts are rebuilt once a frame before drawing, or at once on request.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    /// <summary>
    /// MarkLayoutForRebuild finds a rebuild root and queues it with the canvas registry. In the
    /// Layout pass, each axis first gathers min, preferred and flexible sizes bottom-up through
    /// ILayoutElement, with LayoutUtility choosing values by layoutPriority. It then sets child
    /// rects top-down through ILayoutController, horizontal before vertical.
    /// </summary>
    [Serializable]
    public class RectOffset
    {
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal => left + right;
        public int vertical => top + bottom;
    }
}

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }
    public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutSelfController : ILayoutController { }
    public interface ILayoutIgnorer { bool ignoreLayout { get; } }

    public static class LayoutUtility
    {
        public static float GetMinSize(RectTransform rect, int axis) => axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect);
        public static float GetPreferredSize(RectTransform rect, int axis) => axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
        public static float GetFlexibleSize(RectTransform rect, int axis) => axis == 0 ? GetFlexibleWidth(rect) : GetFlexibleHeight(rect);
        public static float GetMinWidth(RectTransform rect) => GetLayoutProperty(rect, e => e.minWidth, 0f);
        public static float GetPreferredWidth(RectTransform rect) => Mathf.Max(GetMinWidth(rect), GetLayoutProperty(rect, e => e.preferredWidth, 0f));
        public static float GetFlexibleWidth(RectTransform rect) => GetLayoutProperty(rect, e => e.flexibleWidth, 0f);
        public static float GetMinHeight(RectTransform rect) => GetLayoutProperty(rect, e => e.minHeight, 0f);
        public static float GetPreferredHeight(RectTransform rect) => Mathf.Max(GetMinHeight(rect), GetLayoutProperty(rect, e => e.preferredHeight, 0f));
        public static float GetFlexibleHeight(RectTransform rect) => GetLayoutProperty(rect, e => e.flexibleHeight, 0f);
        public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
        {
            if (rect == null) return 0f;
            float best = defaultValue; int priority = int.MinValue;
            foreach (var e in rect.GetComponents<ILayoutElement>())
            {
                if (e is Behaviour b && !b.isActiveAndEnabled) continue;
                float v = property(e);
                if (v < 0f) continue;
                if (e.layoutPriority > priority) { priority = e.layoutPriority; best = v; }
                else if (e.layoutPriority == priority && v > best) best = v;
            }
            return best;
        }
    }

    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        [SerializeField] private bool m_IgnoreLayout;
        [SerializeField] private float m_MinWidth = -1f, m_MinHeight = -1f, m_PreferredWidth = -1f, m_PreferredHeight = -1f, m_FlexibleWidth = -1f, m_FlexibleHeight = -1f;
        [SerializeField] private int m_LayoutPriority = 1;
        public virtual bool ignoreLayout { get => m_IgnoreLayout; set { m_IgnoreLayout = value; SetDirty(); } }
        public virtual float minWidth { get => m_MinWidth; set { m_MinWidth = value; SetDirty(); } }
        public virtual float minHeight { get => m_MinHeight; set { m_MinHeight = value; SetDirty(); } }
        public virtual float preferredWidth { get => m_PreferredWidth; set { m_PreferredWidth = value; SetDirty(); } }
        public virtual float preferredHeight { get => m_PreferredHeight; set { m_PreferredHeight = value; SetDirty(); } }
        public virtual float flexibleWidth { get => m_FlexibleWidth; set { m_FlexibleWidth = value; SetDirty(); } }
        public virtual float flexibleHeight { get => m_FlexibleHeight; set { m_FlexibleHeight = value; SetDirty(); } }
        public virtual int layoutPriority { get => m_LayoutPriority; set { m_LayoutPriority = value; SetDirty(); } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        protected override void OnEnable() { base.OnEnable(); SetDirty(); }
        protected override void OnDisable() { SetDirty(); base.OnDisable(); }
        protected void SetDirty() { if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform); }
    }

    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor m_ChildAlignment = TextAnchor.UpperLeft;
        float[] tmin = new float[2], tpref = new float[2], tflex = new float[2];
        protected readonly List<RectTransform> m_RectChildren = new List<RectTransform>();

        public RectOffset padding { get => m_Padding; set { m_Padding = value; SetDirty(); } }
        protected RectTransform rectTransform => transform as RectTransform;

        public virtual void CalculateLayoutInputHorizontal()
        {
            m_RectChildren.Clear();
            foreach (Transform t in transform)
            {
                if (!(t is RectTransform rt) || !t.gameObject.activeInHierarchy) continue;
                var ign = t.GetComponent<ILayoutIgnorer>();
                if (ign != null && (!(ign is Behaviour b) || b.isActiveAndEnabled) && ign.ignoreLayout) continue;
                m_RectChildren.Add(rt);
            }
        }
        public abstract void CalculateLayoutInputVertical();
        public virtual float minWidth => tmin[0];
        public virtual float preferredWidth => tpref[0];
        public virtual float flexibleWidth => tflex[0];
        public virtual float minHeight => tmin[1];
        public virtual float preferredHeight => tpref[1];
        public virtual float flexibleHeight => tflex[1];
        public virtual int layoutPriority => 0;
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis)
        {
            tmin[axis] = totalMin; tpref[axis] = totalPreferred; tflex[axis] = totalFlexible;
        }
        protected float GetTotalPreferredSize(int axis) => tpref[axis];
        protected float GetTotalFlexibleSize(int axis) => tflex[axis];
        protected float GetAlignmentOnAxis(int axis) => axis == 0 ? (int)m_ChildAlignment % 3 * 0.5f : (int)m_ChildAlignment / 3 * 0.5f;
        protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
        {
            float required = requiredSpaceWithoutPadding + (axis == 0 ? m_Padding.horizontal : m_Padding.vertical);
            float available = rectTransform.rect.size[axis];
            return (axis == 0 ? m_Padding.left : m_Padding.top) + (available - required) * GetAlignmentOnAxis(axis);
        }
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos) => SetChildAlongAxis(rect, axis, pos, rect.sizeDelta[axis], false);
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size) => SetChildAlongAxis(rect, axis, pos, size, true);
        void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size, bool setSize)
        {
            if (rect == null) return;
            rect.anchorMin = rect.anchorMax = Vector2.up;
            if (setSize) { var sd = rect.sizeDelta; sd[axis] = size; rect.sizeDelta = sd; }
            var ap = rect.anchoredPosition;
            ap[axis] = axis == 0 ? pos + size * rect.pivot[axis] : -pos - size * (1f - rect.pivot[axis]);
            rect.anchoredPosition = ap;
        }
        protected void SetDirty() { if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild(rectTransform); }
        protected override void OnEnable() { base.OnEnable(); SetDirty(); }
        protected override void OnDisable() { SetDirty(); base.OnDisable(); }
        /// <summary>
        /// This dirties the group on every size change, while Unity's group does so only when it is
        /// the root layout group.
        /// </summary>
        protected override void OnRectTransformDimensionsChange() { SetDirty(); }
        protected virtual void OnTransformChildrenChanged() { SetDirty(); }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;
        [SerializeField] protected bool m_ChildForceExpandWidth = true, m_ChildForceExpandHeight = true;
        [SerializeField] protected bool m_ChildControlWidth = true, m_ChildControlHeight = true;
        /// <summary>
        /// Unlike Unity, the child-scale flags are never read, so a child's localScale never enters
        /// the size sums or positions.
        /// </summary>
        [SerializeField] protected bool m_ChildScaleWidth, m_ChildScaleHeight, m_ReverseArrangement;

        void ChildSizes(RectTransform child, int axis, bool control, bool expand, out float min, out float pref, out float flex)
        {
            if (!control) { min = pref = child.sizeDelta[axis]; flex = 0f; }
            else { min = LayoutUtility.GetMinSize(child, axis); pref = LayoutUtility.GetPreferredSize(child, axis); flex = LayoutUtility.GetFlexibleSize(child, axis); }
            if (expand) flex = Mathf.Max(flex, 1f);
        }

        protected void CalcAlongAxis(int axis, bool isVertical)
        {
            float combinedPadding = axis == 0 ? m_Padding.horizontal : m_Padding.vertical;
            bool control = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
            bool expand = axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
            float totalMin = combinedPadding, totalPref = combinedPadding, totalFlex = 0f;
            bool alongOther = isVertical ^ (axis == 1);
            foreach (var child in m_RectChildren)
            {
                ChildSizes(child, axis, control, expand, out float min, out float pref, out float flex);
                if (alongOther)
                {
                    totalMin = Mathf.Max(min + combinedPadding, totalMin);
                    totalPref = Mathf.Max(pref + combinedPadding, totalPref);
                    totalFlex = Mathf.Max(flex, totalFlex);
                }
                else
                {
                    totalMin += min + m_Spacing; totalPref += pref + m_Spacing; totalFlex += flex;
                }
            }
            if (!alongOther && m_RectChildren.Count > 0) { totalMin -= m_Spacing; totalPref -= m_Spacing; }
            SetLayoutInputForAxis(totalMin, Mathf.Max(totalMin, totalPref), totalFlex, axis);
        }

        protected void SetChildrenAlongAxis(int axis, bool isVertical)
        {
            float size = rectTransform.rect.size[axis];
            bool control = axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
            bool expand = axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
            float alignment = GetAlignmentOnAxis(axis);
            bool alongOther = isVertical ^ (axis == 1);
            int start = m_ReverseArrangement ? m_RectChildren.Count - 1 : 0, end = m_ReverseArrangement ? -1 : m_RectChildren.Count, step = m_ReverseArrangement ? -1 : 1;
            if (alongOther)
            {
                float inner = size - (axis == 0 ? m_Padding.horizontal : m_Padding.vertical);
                for (int i = start; i != end; i += step)
                {
                    var child = m_RectChildren[i];
                    ChildSizes(child, axis, control, expand, out float min, out float pref, out float flex);
                    float req = Mathf.Clamp(inner, min, flex > 0f ? size : pref);
                    float offset = GetStartOffset(axis, req);
                    if (control) SetChildAlongAxis(child, axis, offset, req);
                    else SetChildAlongAxis(child, axis, GetStartOffset(axis, child.sizeDelta[axis]));
                }
                return;
            }
            float pos = axis == 0 ? m_Padding.left : m_Padding.top;
            float itemFlexMultiplier = 0f, surplus = size - GetTotalPreferredSize(axis);
            if (surplus > 0f)
            {
                if (GetTotalFlexibleSize(axis) == 0f) pos = GetStartOffset(axis, GetTotalPreferredSize(axis) - (axis == 0 ? m_Padding.horizontal : m_Padding.vertical));
                else itemFlexMultiplier = surplus / GetTotalFlexibleSize(axis);
            }
            for (int i = start; i != end; i += step)
            {
                var child = m_RectChildren[i];
                ChildSizes(child, axis, control, expand, out float min, out float pref, out float flex);
                // Unlike Unity, children never shrink toward min when space is short. With two
                // children of min 50 and preferred 100 in 150 px, Unity lerps each to 75. Here
                // surplus is -50, the multiplier stays 0, and each child gets 100, overflowing.
                float childSize = pref + flex * itemFlexMultiplier;
                if (control) SetChildAlongAxis(child, axis, pos, childSize);
                else
                {
                    float offset = (childSize - child.sizeDelta[axis]) * alignment;
                    SetChildAlongAxis(child, axis, pos + offset);
                }
                pos += childSize + m_Spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal() { base.CalculateLayoutInputHorizontal(); CalcAlongAxis(0, false); }
        public override void CalculateLayoutInputVertical() => CalcAlongAxis(1, false);
        public override void SetLayoutHorizontal() => SetChildrenAlongAxis(0, false);
        public override void SetLayoutVertical() => SetChildrenAlongAxis(1, false);
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft, UpperRight, LowerLeft, LowerRight }
        public enum Axis { Horizontal, Vertical }
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        [SerializeField] protected Corner m_StartCorner;
        [SerializeField] protected Axis m_StartAxis;
        [SerializeField] protected Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField] protected Vector2 m_Spacing;
        [SerializeField] protected Constraint m_Constraint;
        [SerializeField] protected int m_ConstraintCount = 2;
        public Vector2 cellSize { get => m_CellSize; set { m_CellSize = value; SetDirty(); } }
        public Vector2 spacing { get => m_Spacing; set { m_Spacing = value; SetDirty(); } }

        void Counts(out int cols, out int rows)
        {
            int n = Mathf.Max(1, m_RectChildren.Count);
            if (m_Constraint == Constraint.FixedColumnCount) { cols = m_ConstraintCount; rows = Mathf.CeilToInt(n / (float)cols); }
            else if (m_Constraint == Constraint.FixedRowCount) { rows = m_ConstraintCount; cols = Mathf.CeilToInt(n / (float)rows); }
            else
            {
                float w = rectTransform.rect.width - m_Padding.horizontal + m_Spacing.x;
                cols = Mathf.Max(1, Mathf.FloorToInt(w / (m_CellSize.x + m_Spacing.x) + 0.001f));
                if (m_StartAxis == Axis.Vertical)
                {
                    float h = rectTransform.rect.height - m_Padding.vertical + m_Spacing.y;
                    rows = Mathf.Max(1, Mathf.FloorToInt(h / (m_CellSize.y + m_Spacing.y) + 0.001f));
                    cols = Mathf.CeilToInt(n / (float)rows);
                }
                else rows = Mathf.CeilToInt(n / (float)cols);
            }
        }
        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            int minCols = m_Constraint == Constraint.FixedColumnCount ? m_ConstraintCount : m_Constraint == Constraint.FixedRowCount ? Mathf.CeilToInt(m_RectChildren.Count / (float)m_ConstraintCount - 0.001f) : 1;
            int prefCols = m_Constraint == Constraint.Flexible ? Mathf.CeilToInt(Mathf.Sqrt(m_RectChildren.Count)) : minCols;
            SetLayoutInputForAxis(m_Padding.horizontal + (m_CellSize.x + m_Spacing.x) * minCols - m_Spacing.x,
                m_Padding.horizontal + (m_CellSize.x + m_Spacing.x) * prefCols - m_Spacing.x, -1f, 0);
        }
        public override void CalculateLayoutInputVertical()
        {
            Counts(out int cols, out int rows);
            float h = m_Padding.vertical + (m_CellSize.y + m_Spacing.y) * rows - m_Spacing.y;
            SetLayoutInputForAxis(h, h, -1f, 1);
        }
        public override void SetLayoutHorizontal() => SetCells(0);
        public override void SetLayoutVertical() => SetCells(1);
        void SetCells(int axis)
        {
            Counts(out int cols, out int rows);
            int cornerX = (int)m_StartCorner % 2, cornerY = (int)m_StartCorner / 2;
            int cellsPerMain = m_StartAxis == Axis.Horizontal ? cols : rows;
            int actualX = m_StartAxis == Axis.Horizontal ? Mathf.Min(cols, m_RectChildren.Count) : Mathf.CeilToInt(m_RectChildren.Count / (float)rows);
            int actualY = m_StartAxis == Axis.Horizontal ? Mathf.CeilToInt(m_RectChildren.Count / (float)cols) : Mathf.Min(rows, m_RectChildren.Count);
            var required = new Vector2(actualX * m_CellSize.x + (actualX - 1) * m_Spacing.x, actualY * m_CellSize.y + (actualY - 1) * m_Spacing.y);
            var start = new Vector2(GetStartOffset(0, required.x), GetStartOffset(1, required.y));
            for (int i = 0; i < m_RectChildren.Count; i++)
            {
                int px = m_StartAxis == Axis.Horizontal ? i % cellsPerMain : i / cellsPerMain;
                int py = m_StartAxis == Axis.Horizontal ? i / cellsPerMain : i % cellsPerMain;
                if (cornerX == 1) px = actualX - 1 - px;
                if (cornerY == 1) py = actualY - 1 - py;
                if (axis == 0) SetChildAlongAxis(m_RectChildren[i], 0, start.x + (m_CellSize.x + m_Spacing.x) * px, m_CellSize.x);
                else SetChildAlongAxis(m_RectChildren[i], 1, start.y + (m_CellSize.y + m_Spacing.y) * py, m_CellSize.y);
            }
        }
    }

    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        [SerializeField] protected FitMode m_HorizontalFit, m_VerticalFit;
        void Fit(int axis)
        {
            var fit = axis == 0 ? m_HorizontalFit : m_VerticalFit;
            if (fit == FitMode.Unconstrained) return;
            var rt = (RectTransform)transform;
            rt.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, fit == FitMode.MinSize ? LayoutUtility.GetMinSize(rt, axis) : LayoutUtility.GetPreferredSize(rt, axis));
        }
        public virtual void SetLayoutHorizontal() => Fit(0);
        public virtual void SetLayoutVertical() => Fit(1);
        protected void SetDirty() { if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild((RectTransform)transform); }
        protected override void OnEnable() { base.OnEnable(); SetDirty(); }
        /// <summary>
        /// The body is empty here, whereas Unity's fitter marks its layout dirty when its rect size
        /// changes.
        /// </summary>
        protected override void OnRectTransformDimensionsChange() { }
    }

    public class LayoutRebuilder : ICanvasElement
    {
        RectTransform root;
        static readonly List<LayoutRebuilder> pending = new List<LayoutRebuilder>();
        public Transform transform => root;
        public bool IsDestroyed() => root == null;

        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            if (rect == null) return;
            pending.RemoveAll(r => r.root == null);
            var top = rect;
            // Any ILayoutGroup on a parent extends the root here, even a disabled one; Unity only
            // climbs through enabled, active groups.
            for (var p = rect.parent as RectTransform; p != null && p.GetComponent<ILayoutGroup>() != null; p = p.parent as RectTransform) top = p;
            if (top.GetComponent<ILayoutController>() == null) return;
            if (pending.Exists(r => r.root == top)) return;
            var rb = new LayoutRebuilder { root = top };
            pending.Add(rb);
            CanvasUpdateRegistry.TryRegisterCanvasElementForLayoutRebuild(rb);
        }

        public void Rebuild(CanvasUpdate executing)
        {
            if (executing == CanvasUpdate.Layout) Rebuild(root);
        }
        public void LayoutComplete() => pending.Remove(this);
        public void GraphicUpdateComplete() { }

        static void Rebuild(RectTransform rt)
        {
            if (rt == null || !rt.gameObject.activeInHierarchy) return;
            CalcInputs(rt, e => e.CalculateLayoutInputHorizontal());
            SetLayouts(rt, c => c.SetLayoutHorizontal());
            CalcInputs(rt, e => e.CalculateLayoutInputVertical());
            SetLayouts(rt, c => c.SetLayoutVertical());
        }
        static void CalcInputs(Transform t, Action<ILayoutElement> action)
        {
            if (!t.gameObject.activeInHierarchy) return;
            // This recurses into every active child, whereas Unity only descends below a transform
            // that has an enabled layout element or layout group.
            foreach (Transform c in t) CalcInputs(c, action);
            foreach (var e in t.GetComponents<ILayoutElement>()) if (!(e is Behaviour b) || b.isActiveAndEnabled) action(e);
        }
        static void SetLayouts(Transform t, Action<ILayoutController> action)
        {
            if (!t.gameObject.activeInHierarchy) return;
            var controllers = t.GetComponents<ILayoutController>();
            foreach (var c in controllers) if (c is ILayoutSelfController && (!(c is Behaviour b) || b.isActiveAndEnabled)) action(c);
            foreach (var c in controllers) if (!(c is ILayoutSelfController) && (!(c is Behaviour b) || b.isActiveAndEnabled)) action(c);
            // This descends into all active children, whereas Unity stops at a transform with no
            // enabled layout controller.
            foreach (Transform c in t) SetLayouts(c, action);
        }
    }
}
