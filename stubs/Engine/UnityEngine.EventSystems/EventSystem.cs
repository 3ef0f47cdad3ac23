// Stand-in for the Unity engine: EventSystem, the current UI input system. It keeps the selection, raycasts the
// enabled raycasters, and each frame lets its input module turn the Input values (set by host or tests) into
// pointer events.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static EventSystem currentSystem;
        internal static readonly List<BaseRaycaster> raycasters = new List<BaseRaycaster>();
        public static EventSystem current { get => currentSystem; set => currentSystem = value; }
        public GameObject currentSelectedGameObject { get; private set; }
        public int pixelDragThreshold { get; set; } = 10;
        public bool alreadySelecting { get; private set; }

        protected override void OnEnable() { if (currentSystem == null) currentSystem = this; }
        /// <summary>
        /// Unity then makes another enabled EventSystem current; here current stays null.
        /// </summary>
        protected override void OnDisable() { if (currentSystem == this) currentSystem = null; }
        protected virtual void Update()
        {
            if (currentSystem != this) return;
            var module = GetComponent<BaseInputModule>();
            if (module != null && module.isActiveAndEnabled) module.Process();
        }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (alreadySelecting || selected == currentSelectedGameObject) return;
            alreadySelecting = true;
            ExecuteEvents.Execute(currentSelectedGameObject, pointer, ExecuteEvents.deselectHandler);
            currentSelectedGameObject = selected;
            ExecuteEvents.Execute(currentSelectedGameObject, pointer, ExecuteEvents.selectHandler);
            alreadySelecting = false;
        }

        // hits in front-to-back order
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var r in raycasters.ToArray())
                if (r != null && r.IsActive()) r.Raycast(eventData, raycastResults);
            // Unity also weighs camera, sorting layer and distance; here only sortingOrder, then
            // depth.
            raycastResults.Sort((a, b) => a.sortingOrder != b.sortingOrder ? b.sortingOrder.CompareTo(a.sortingOrder) : b.depth.CompareTo(a.depth));
        }
        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);
        /// <summary>
        /// Unity checks the module's last pointer for that id; this raycasts the mouse and ignores
        /// pointerId.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId)
        {
            var hits = new List<RaycastResult>();
            RaycastAll(new PointerEventData(this) { position = Input.mousePosition }, hits);
            return hits.Count > 0;
        }
    }
}
