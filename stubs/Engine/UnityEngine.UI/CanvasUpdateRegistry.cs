// Stand-in for the Unity engine: CanvasUpdateRegistry and ICanvasElement. Elements marked for rebuild are rebuilt
// once a frame, after LateUpdate, as the engine does before it draws.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Queues UI elements and, on each PreRender, rebuilds queued layout elements through the
    /// Prelayout to PostLayout stages, then queued graphics through PreRender and LatePreRender.
    /// Unlike Unity, the layout queue runs in registration order rather than sorted by hierarchy
    /// depth, and no clipping pass runs between the two.
    /// </summary>
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }

    public class CanvasUpdateRegistry
    {
        static readonly CanvasUpdateRegistry instance = new CanvasUpdateRegistry();
        readonly List<ICanvasElement> layoutQueue = new List<ICanvasElement>();
        readonly List<ICanvasElement> graphicQueue = new List<ICanvasElement>();
        bool running;

        static CanvasUpdateRegistry() { EngineHost.PreRender += PerformUpdate; }

        public static bool TryRegisterCanvasElementForLayoutRebuild(ICanvasElement element)
        {
            if (instance.layoutQueue.Contains(element)) return false;
            instance.layoutQueue.Add(element);
            return true;
        }
        public static void RegisterCanvasElementForGraphicRebuild(ICanvasElement element) => TryRegisterCanvasElementForGraphicRebuild(element);
        public static bool TryRegisterCanvasElementForGraphicRebuild(ICanvasElement element)
        {
            if (instance.running || instance.graphicQueue.Contains(element)) return false;
            instance.graphicQueue.Add(element);
            return true;
        }
        public static void UnRegisterCanvasElementForRebuild(ICanvasElement element)
        {
            instance.layoutQueue.Remove(element);
            instance.graphicQueue.Remove(element);
        }

        internal static void PerformUpdate()
        {
            if (instance.running) return;
            instance.running = true;
            try
            {
                Canvas.RaiseWillRender();
                var layout = instance.layoutQueue.ToArray(); instance.layoutQueue.Clear();
                for (var u = CanvasUpdate.Prelayout; u <= CanvasUpdate.PostLayout; u++)
                    foreach (var e in layout) Run(e, u);
                foreach (var e in layout) if (!e.IsDestroyed()) e.LayoutComplete();
                var graphics = instance.graphicQueue.ToArray(); instance.graphicQueue.Clear();
                for (var u = CanvasUpdate.PreRender; u < CanvasUpdate.MaxUpdateValue; u++)
                    foreach (var e in graphics) Run(e, u);
                foreach (var e in graphics) if (!e.IsDestroyed()) e.GraphicUpdateComplete();
            }
            finally { instance.running = false; }
        }
        static void Run(ICanvasElement e, CanvasUpdate u)
        {
            if (e.IsDestroyed()) return;
            try { e.Rebuild(u); } catch (System.Exception ex) { Debug.LogException(ex); }
        }
    }
}
