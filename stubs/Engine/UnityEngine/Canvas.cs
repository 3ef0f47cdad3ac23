// Stand-in for the Unity engine: Canvas, CanvasGroup and CanvasRenderer. The canvas keeps its settings and, once a
// frame before rendering, rebuilds the graphics marked dirty (which runs their OnPopulateMesh); nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    [Flags] public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        public static event WillRenderCanvases willRenderCanvases;
        public static event WillRenderCanvases preWillRenderCanvases;

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public bool isRootCanvas { get { var p = transform.parent; return p == null || p.GetComponentInParent<Canvas>() == null; } }

        static readonly List<Canvas> canvases = new List<Canvas>();
        public Canvas() { canvases.Add(this); }

        // The engine drives a root screen-space canvas's transform so that its rect covers the screen:
        // in screen pixels (overlay), or facing the camera at planeDistance (camera mode).
        void DriveRoot()
        {
            if (!isActiveAndEnabled || !isRootCanvas || renderMode == RenderMode.WorldSpace || !(transform is RectTransform rt)) return;
            var size = rt.rect.size;
            if (size.y <= 0f || Screen.height <= 0) return;
            var cam = renderMode == RenderMode.ScreenSpaceCamera ? worldCamera : null;
            if (cam == null)
            {
                float s = Screen.height / size.y;
                rt.localScale = new Vector3(s, s, s);
                rt.rotation = Quaternion.identity;
                rt.position = new Vector3(Screen.width * 0.5f + (rt.pivot.x - 0.5f) * size.x * s, Screen.height * 0.5f + (rt.pivot.y - 0.5f) * size.y * s, 0f);
            }
            else
            {
                float h = cam.orthographic ? cam.orthographicSize * 2f : Mathf.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2f) * planeDistance * 2f;
                float s = h / size.y;
                rt.localScale = new Vector3(s, s, s);
                rt.rotation = cam.transform.rotation;
                rt.position = cam.transform.position + cam.transform.forward * planeDistance
                    + cam.transform.rotation * new Vector3((rt.pivot.x - 0.5f) * size.x * s, (rt.pivot.y - 0.5f) * size.y * s, 0f);
            }
        }

        internal static void RaiseWillRender()
        {
            canvases.RemoveAll(c => c.destroyed);
            foreach (var c in canvases.ToArray()) c.DriveRoot();
            preWillRenderCanvases?.Invoke();
            willRenderCanvases?.Invoke();
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    // Holds what a graphic last produced (mesh, material, colour); the renderer that would draw it is absent.
    public sealed class CanvasRenderer : Component
    {
        Color color = Color.white;
        float alpha = 1f;
        public Mesh mesh { get; private set; }
        public Material material { get; private set; }
        public Texture texture { get; private set; }
        public void SetMesh(Mesh m) => mesh = m;
        public void SetMaterial(Material m, Texture t) { material = m; texture = t; }
        public void SetColor(Color c) => color = c;
        public Color GetColor() => color;
        public void SetAlpha(float a) => alpha = a;
        public void Clear() { mesh = null; }
    }
}
