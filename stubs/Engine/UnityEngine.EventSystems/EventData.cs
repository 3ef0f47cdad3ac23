// Stand-in for the Unity engine: event data, the handler interfaces and ExecuteEvents that send them.
// Input devices are absent: the host or tests raise pointer events through ExecuteEvents.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.EventSystems
{

    public abstract class AbstractEventData
    {
        protected bool m_Used;
        public virtual void Reset() => m_Used = false;
        public virtual void Use() => m_Used = true;
        public virtual bool used => m_Used;
    }

    public class BaseEventData : AbstractEventData
    {
        readonly EventSystem system;
        public BaseEventData(EventSystem eventSystem) { system = eventSystem; }
    }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public BaseRaycaster module;
        public int depth, sortingLayer, sortingOrder;
        public void Clear() => this = default;
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public GameObject pointerEnter { get; set; }
        public GameObject lastPress { get; private set; }
        GameObject press;
        public GameObject pointerPress { get => press; set { if (press != value) { lastPress = press; press = value; } } }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public bool eligibleForClick { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public float clickTime { get; set; }
        public int clickCount { get; set; }
        public Vector2 scrollDelta { get; set; }
        public bool useDragThreshold { get; set; } = true;
        public bool dragging { get; set; }
        public InputButton button { get; set; }
        public Camera pressEventCamera => pointerPressRaycast.module?.eventCamera;
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
    public interface IUpdateSelectedHandler : IEventSystemHandler { void OnUpdateSelected(BaseEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }
    public interface IMoveHandler : IEventSystemHandler { void OnMove(AxisEventData eventData); }
    public interface ISubmitHandler : IEventSystemHandler { void OnSubmit(BaseEventData eventData); }
    public interface ICancelHandler : IEventSystemHandler { void OnCancel(BaseEventData eventData); }

    /// <summary>
    /// Unlike Unity's ExecuteEvents, this one has no drop, updateSelected, move, submit or cancel
    /// functors, so handlers of those interfaces are never reached through it.
    /// </summary>
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler => (h, e) => h.OnPointerEnter((PointerEventData)e);
        public static EventFunction<IPointerExitHandler> pointerExitHandler => (h, e) => h.OnPointerExit((PointerEventData)e);
        public static EventFunction<IPointerDownHandler> pointerDownHandler => (h, e) => h.OnPointerDown((PointerEventData)e);
        public static EventFunction<IPointerUpHandler> pointerUpHandler => (h, e) => h.OnPointerUp((PointerEventData)e);
        public static EventFunction<IPointerClickHandler> pointerClickHandler => (h, e) => h.OnPointerClick((PointerEventData)e);
        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag => (h, e) => h.OnInitializePotentialDrag((PointerEventData)e);
        public static EventFunction<IBeginDragHandler> beginDragHandler => (h, e) => h.OnBeginDrag((PointerEventData)e);
        public static EventFunction<IDragHandler> dragHandler => (h, e) => h.OnDrag((PointerEventData)e);
        public static EventFunction<IEndDragHandler> endDragHandler => (h, e) => h.OnEndDrag((PointerEventData)e);
        public static EventFunction<IScrollHandler> scrollHandler => (h, e) => h.OnScroll((PointerEventData)e);
        public static EventFunction<ISelectHandler> selectHandler => (h, e) => h.OnSelect(e);
        public static EventFunction<IDeselectHandler> deselectHandler => (h, e) => h.OnDeselect(e);

        // Sends the event to the active, enabled handlers on the GameObject; true if one handled it.
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (target == null || !target.activeInHierarchy) return false;
            bool any = false;
            foreach (var c in target.GetComponents<Component>())
            {
                if (!(c is T h) || (c is Behaviour b && !b.isActiveAndEnabled)) continue;
                try { functor(h, eventData); } catch (Exception ex) { Debug.LogException(ex); }
                any = true;
            }
            return any;
        }
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
            return null;
        }
        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            if (go == null || !go.activeInHierarchy) return false;
            foreach (var c in go.GetComponents<Component>()) if (c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)) return true;
            return false;
        }
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        protected override void OnEnable() { base.OnEnable(); EventSystem.raycasters.Add(this); }
        protected override void OnDisable() { EventSystem.raycasters.Remove(this); base.OnDisable(); }
        public abstract Camera eventCamera { get; }
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        public abstract void Process();
    }

    // Mouse button 0 and Input.mousePosition become pointer down, up, click, enter/exit and drag events.
    public class StandaloneInputModule : BaseInputModule
    {
        PointerEventData pointer;
        readonly List<RaycastResult> hits = new List<RaycastResult>();

        /// <summary>
        /// Only the left mouse button is read here; Unity's module also handles the other buttons,
        /// touches, and keyboard navigation with submit, cancel and move events.
        /// </summary>
        public override void Process()
        {
            var es = GetComponent<EventSystem>();
            pointer ??= new PointerEventData(es);
            Vector2 pos = Input.mousePosition;
            pointer.delta = pos - pointer.position;
            pointer.position = pos;
            pointer.scrollDelta = Input.mouseScrollDelta;
            es.RaycastAll(pointer, hits);
            var hit = hits.Count > 0 ? hits[0] : default;
            pointer.pointerCurrentRaycast = hit;
            var over = hit.gameObject;
            // Unity sends exit and enter to each object between the old or new target and their
            // common parent; ExecuteHierarchy here stops at the first object that handles the
            // event.
            if (pointer.pointerEnter != over)
            {
                ExecuteEvents.ExecuteHierarchy(pointer.pointerEnter, pointer, ExecuteEvents.pointerExitHandler);
                pointer.pointerEnter = over;
                ExecuteEvents.ExecuteHierarchy(over, pointer, ExecuteEvents.pointerEnterHandler);
            }
            // Unity clears the EventSystem selection on a press over something with no select
            // handler, and counts quick repeat clicks into clickCount; this press does neither, so
            // clickCount stays 0.
            if (Input.GetMouseButtonDown(0))
            {
                pointer.pressPosition = pos;
                pointer.pointerPressRaycast = hit;
                pointer.eligibleForClick = true;
                pointer.rawPointerPress = over;
                var press = ExecuteEvents.ExecuteHierarchy(over, pointer, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
                pointer.pointerPress = press;
                pointer.clickTime = Time.unscaledTime;
                pointer.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(over);
                if (pointer.pointerDrag != null) ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.initializePotentialDrag);
            }
            // useDragThreshold is not checked here; in Unity, false starts the drag on the first
            // move.
            if (Input.GetMouseButton(0) && pointer.pointerDrag != null && !pointer.dragging && (pos - pointer.pressPosition).magnitude >= es.pixelDragThreshold)
            {
                pointer.dragging = true;
                pointer.eligibleForClick = false;
                ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.beginDragHandler);
            }
            if (pointer.dragging && pointer.delta.sqrMagnitude > 0f) ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.dragHandler);
            if (Input.GetMouseButtonUp(0))
            {
                ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerUpHandler);
                var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
                if (pointer.pointerPress != null && pointer.pointerPress == clickHandler && pointer.eligibleForClick)
                    ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerClickHandler);
                // Unity also sends drop to the object under the pointer before ending a drag; this
                // stub sends no drop.
                if (pointer.dragging) ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.endDragHandler);
                pointer.dragging = false;
                pointer.pointerDrag = null;
                pointer.pointerPress = null;
                pointer.rawPointerPress = null;
            }
            if (pointer.scrollDelta.sqrMagnitude > 0f) ExecuteEvents.ExecuteHierarchy(over, pointer, ExecuteEvents.scrollHandler);
        }
    }
}
