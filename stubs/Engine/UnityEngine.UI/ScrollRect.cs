// Stand-in for the Unity engine: ScrollRect. It moves its content by drags and scrolls, clamps it to the viewport
// (Clamped/Elastic snap back at once), and reports the normalized position through onValueChanged.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler, ICanvasElement, ILayoutGroup
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] private float m_ScrollSensitivity = 1f;
        [SerializeField] private RectTransform m_Viewport;
        /// <summary>
        /// Unlike Unity, no listener is added to these scrollbars, so changing a scrollbar's value
        /// does not move the content; they only receive the content's position through
        /// SetValueWithoutNotify.
        /// </summary>
        [SerializeField] private Scrollbar m_HorizontalScrollbar;
        [SerializeField] private Scrollbar m_VerticalScrollbar;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 pointerStart, contentStart, prevPosition;
        bool dragging;

        // A view file can't wire the reference a prefab holds: the content is then its "Content" or "Viewport/Content" child.
        public RectTransform content
        {
            get => m_Content != null ? m_Content : (m_Content = (transform.Find("Content") ?? transform.Find("Viewport/Content")) as RectTransform);
            set => m_Content = value;
        }
        public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
        public bool vertical { get => m_Vertical; set => m_Vertical = value; }
        public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
        /// <summary>
        /// Velocity is only stored in this stub; Unity sets it while dragging and uses it for
        /// inertia after release, which never happens here.
        /// </summary>
        public Vector2 velocity { get; set; }
        protected RectTransform viewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;

        // content bounds in the view's space
        Bounds ContentBounds()
        {
            if (m_Content == null) return new Bounds();
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            var b = new Bounds(viewRect.InverseTransformPoint(corners[0]), Vector3.zero);
            for (int i = 1; i < 4; i++) b.Encapsulate(viewRect.InverseTransformPoint(corners[i]));
            return b;
        }
        float Normalized(int axis)
        {
            var b = ContentBounds(); var v = viewRect.rect;
            float viewMin = axis == 0 ? v.xMin : v.yMin, viewSize = axis == 0 ? v.width : v.height;
            float hidden = b.size[axis] - viewSize;
            if (hidden <= 0f) return b.min[axis] > viewMin ? 1f : 0f;
            return (viewMin - b.min[axis]) / hidden;
        }
        void SetNormalized(float value, int axis)
        {
            if (m_Content == null) return;
            var b = ContentBounds(); var v = viewRect.rect;
            float viewMin = axis == 0 ? v.xMin : v.yMin, viewSize = axis == 0 ? v.width : v.height;
            float hidden = b.size[axis] - viewSize;
            float offset = viewMin - value * hidden - b.min[axis];
            var p = m_Content.anchoredPosition;
            p[axis] += offset;
            SetContentAnchoredPosition(p);
        }
        public Vector2 normalizedPosition { get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); } }
        public float horizontalNormalizedPosition { get => Normalized(0); set => SetNormalized(value, 0); }
        public float verticalNormalizedPosition { get => Normalized(1); set => SetNormalized(value, 1); }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (m_Content == null) return;
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position == m_Content.anchoredPosition) return;
            m_Content.anchoredPosition = position;
            if (m_MovementType != MovementType.Unrestricted) Clamp();
            NotifyChanged();
        }
        void Clamp()
        {
            var b = ContentBounds(); var v = viewRect.rect;
            var p = m_Content.anchoredPosition;
            for (int axis = 0; axis < 2; axis++)
            {
                float viewMin = axis == 0 ? v.xMin : v.yMin, viewMax = axis == 0 ? v.xMax : v.yMax;
                float off = 0f;
                if (b.size[axis] <= viewMax - viewMin)
                    off = axis == 0 ? viewMin - b.min[axis] : viewMax - b.max[axis];
                else if (b.min[axis] > viewMin) off = viewMin - b.min[axis];
                else if (b.max[axis] < viewMax) off = viewMax - b.max[axis];
                p[axis] += off;
            }
            m_Content.anchoredPosition = p;
        }
        void NotifyChanged()
        {
            var n = normalizedPosition;
            prevPosition = m_Content.anchoredPosition;
            if (m_HorizontalScrollbar != null) m_HorizontalScrollbar.SetValueWithoutNotify(n.x);
            if (m_VerticalScrollbar != null) m_VerticalScrollbar.SetValueWithoutNotify(n.y);
            m_OnValueChanged.Invoke(n);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) => velocity = Vector2.zero;
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out pointerStart);
            contentStart = m_Content.anchoredPosition;
            dragging = true;
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out var local)) return;
            SetContentAnchoredPosition(contentStart + (local - pointerStart));
        }
        public virtual void OnEndDrag(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) dragging = false; }
        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive() || m_Content == null) return;
            var delta = data.scrollDelta; delta.y *= -1f;
            if (m_Vertical && !m_Horizontal && Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) delta.y = delta.x;
            if (m_Horizontal && !m_Vertical && Mathf.Abs(delta.y) > Mathf.Abs(delta.x)) delta.x = delta.y;
            SetContentAnchoredPosition(m_Content.anchoredPosition + delta * m_ScrollSensitivity);
        }

        /// <summary>
        /// Unity runs inertia and elastic easing here, but this stub only reports a content move
        /// that other code made since the last notification.
        /// </summary>
        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            var p = m_Content.anchoredPosition;
            if (p != prevPosition) { prevPosition = p; NotifyChanged(); }
        }
        /// <summary>
        /// These canvas and layout callbacks do nothing here; in Unity they recompute the content
        /// and view bounds, scrollbar sizes and scrollbar visibility.
        /// </summary>
        public virtual void Rebuild(CanvasUpdate executing) { }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }
}
