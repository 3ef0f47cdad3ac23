// Stand-in for the Unity engine: EventSystem, the current UI input system (keeps the selection; pointer events are raised by callers).
using UnityEngine;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static EventSystem currentSystem;
        public static EventSystem current { get => currentSystem; set => currentSystem = value; }
        public GameObject currentSelectedGameObject { get; private set; }
        public GameObject firstSelectedGameObject { get; set; }
        public bool sendNavigationEvents { get; set; } = true;
        public int pixelDragThreshold { get; set; } = 10;
        public bool alreadySelecting { get; private set; }

        protected override void OnEnable() { if (currentSystem == null) currentSystem = this; }
        protected override void OnDisable() { if (currentSystem == this) currentSystem = null; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);
        public bool IsPointerOverGameObject(int pointerId) => false;
    }
}
