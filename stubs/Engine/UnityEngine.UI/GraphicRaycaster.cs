// Stand-in for the Unity engine: GraphicRaycaster, which finds the raycast-target graphics of its canvas under a
// screen point (later in the hierarchy = in front).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        Canvas canvas => GetComponent<Canvas>();
        public override Camera eventCamera
        {
            // a world-space canvas without its own camera takes the main one
            get { var c = canvas; return c == null || c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera ?? (c.renderMode == RenderMode.WorldSpace ? Camera.main : null); }
        }
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var c = canvas;
            if (c == null) return;
            int depth = 0;
            Walk(c.transform, eventData, resultAppendList, c.sortingOrder, ref depth);
        }
        void Walk(Transform t, PointerEventData e, List<RaycastResult> results, int order, ref int depth)
        {
            if (!t.gameObject.activeInHierarchy) return;
            var sub = t.GetComponent<Canvas>();
            if (sub != null && sub.overrideSorting) order = sub.sortingOrder;
            depth++;
            var g = t.GetComponent<Graphic>();
            if (g != null && g.Raycast(e.position, eventCamera))
                results.Add(new RaycastResult { gameObject = g.gameObject, module = this, depth = depth, sortingOrder = order });
            foreach (Transform child in t) Walk(child, e, results, order, ref depth);
        }
    }
}
