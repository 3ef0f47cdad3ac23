// Stand-in for the Unity engine: Renderer and its kinds. They keep materials, sorting and colours; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        bool instanced;
        MaterialPropertyBlock block;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        public Material sharedMaterial { get => mats.Length > 0 ? mats[0] : null; set => mats = new[] { value }; }
        public Material[] sharedMaterials { get => (Material[])mats.Clone(); set => mats = (Material[])value.Clone(); }
        // The first read of material after it is set gives this renderer its own copy, as the engine does.
        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { mats = new[] { value }; instanced = false; }
        }
        public Material[] materials
        {
            get { Instance(); return sharedMaterials; }
            set { mats = (Material[])value.Clone(); instanced = false; }
        }
        void Instance()
        {
            if (instanced) return;
            instanced = true;
            for (int i = 0; i < mats.Length; i++) if (mats[i] != null) mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" };
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public Vector2 size { get; set; } = Vector2.one;
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return new Bounds(transform.position, Vector3.zero);
                var b = sprite.bounds;
                // Unity returns a world-space axis-aligned box around the drawn sprite; this stub
                // scales the local size by lossyScale and ignores rotation, flipX and size.
                return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, transform.lossyScale));
            }
        }
    }

    public class MeshRenderer : Renderer
    {
        public override Bounds bounds
        {
            get
            {
                var mf = GetComponent<MeshFilter>();
                if (mf == null || mf.sharedMesh == null) return base.bounds;
                var b = mf.sharedMesh.bounds;
                // As with sprites, this stub ignores rotation when turning mesh bounds into world
                // bounds, unlike Unity's axis-aligned box around the transformed mesh.
                return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, transform.lossyScale));
            }
        }
    }
    public static class Graphics
    {
        public static void ExecuteCommandBuffer(Rendering.CommandBuffer buffer) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
