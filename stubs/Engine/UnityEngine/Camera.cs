// Stand-in for the Unity engine: Camera. It keeps its settings and does the point conversions
// (world, viewport, screen); rendering draws nothing.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }

    public struct Ray
    {
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public sealed class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();
        readonly Dictionary<CameraEvent, List<CommandBuffer>> buffers = new Dictionary<CameraEvent, List<CommandBuffer>>();
        float? aspectOverride;

        public Camera() { cameras.Add(this); }

        public static Camera main
        {
            get
            {
                cameras.RemoveAll(c => c.destroyed);
                return cameras.Find(c => c.isActiveAndEnabled && c.CompareTag("MainCamera"));
            }
        }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }
        /// <summary>
        /// Once set, aspect stays fixed for good here, because this stub has no ResetAspect, which
        /// in Unity returns the camera to the ratio taken from its pixel size.
        /// </summary>
        public float aspect { get => aspectOverride ?? (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); set => aspectOverride = value; }
        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
                return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
            }
        }
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;

        // half extents of the view at distance z, in camera space
        Vector2 HalfExtents(float z)
        {
            float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f) * z;
            return new Vector2(h * aspect, h);
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var he = HalfExtents(local.z);
            return new Vector3(he.x != 0f ? local.x / (2f * he.x) + 0.5f : 0.5f, he.y != 0f ? local.y / (2f * he.y) + 0.5f : 0.5f, local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var he = HalfExtents(position.z);
            var local = new Vector3((position.x - 0.5f) * 2f * he.x, (position.y - 0.5f) * 2f * he.y, position.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 ViewportToScreenPoint(Vector3 p) { var r = pixelRect; return new Vector3(r.x + p.x * r.width, r.y + p.y * r.height, p.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p)
        {
            var r = pixelRect;
            return new Vector3(r.width != 0f ? (p.x - r.x) / r.width : 0f, r.height != 0f ? (p.y - r.y) / r.height : 0f, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
        public Ray ViewportPointToRay(Vector3 p)
        {
            var near = ViewportToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            var far = ViewportToWorldPoint(new Vector3(p.x, p.y, farClipPlane));
            return new Ray(near, far - near);
        }
        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));

        /// <summary>
        /// Nothing is drawn, so the command buffers stored below are kept but never run, unlike
        /// Unity, where Render draws the camera at once and executes its buffers at their events.
        /// </summary>
        public void Render() { }
        /// <summary>
        /// The shader and tag are ignored, where in Unity later renders of this camera draw with
        /// the replacement shader.
        /// </summary>
        public void SetReplacementShader(Shader shader, string replacementTag) { }
        public void AddCommandBuffer(CameraEvent evt, CommandBuffer buffer)
        {
            if (!buffers.TryGetValue(evt, out var list)) buffers[evt] = list = new List<CommandBuffer>();
            list.Add(buffer);
        }
        public void RemoveCommandBuffer(CameraEvent evt, CommandBuffer buffer) { if (buffers.TryGetValue(evt, out var list)) list.Remove(buffer); }
    }
}
