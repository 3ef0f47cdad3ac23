// Stand-in for the Unity engine: Mesh, Bounds, MeshFilter; the mesh keeps its vertex data.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct Bounds : IEquatable<Bounds>
    {
        Vector3 m_Center, m_Extents;
        public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }
        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Extents * 2f; set => m_Extents = value * 0.5f; }
        public Vector3 extents { get => m_Extents; set => m_Extents = value; }
        public Vector3 min { get => m_Center - m_Extents; set => SetMinMax(value, max); }
        public Vector3 max { get => m_Center + m_Extents; set => SetMinMax(min, value); }
        public void SetMinMax(Vector3 min, Vector3 max) { m_Extents = (max - min) * 0.5f; m_Center = min + m_Extents; }
        public void Encapsulate(Vector3 point) => SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
        public void Expand(float amount) { m_Extents += new Vector3(amount, amount, amount) * 0.5f; }
        public bool Contains(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        public static bool operator ==(Bounds a, Bounds b) => a.center == b.center && a.extents == b.extents;
        public static bool operator !=(Bounds a, Bounds b) => !(a == b);
        public bool Equals(Bounds o) => m_Center.Equals(o.m_Center) && m_Extents.Equals(o.m_Extents);
        public override bool Equals(object o) => o is Bounds b && Equals(b);
        public override int GetHashCode() => HashCode.Combine(m_Center, m_Extents);
        public override string ToString() => $"Center: {m_Center}, Extents: {m_Extents}";
    }

    public sealed class Mesh : Object
    {
        Vector3[] verts = new Vector3[0];
        int[] tris = new int[0];
        public Mesh() { }

        public Vector3[] vertices { get => (Vector3[])verts.Clone(); set => verts = (Vector3[])value?.Clone() ?? new Vector3[0]; }
        /// <summary>
        /// Setting triangles leaves bounds untouched in this stub, while Unity recalculates the
        /// bounds whenever triangles are assigned.
        /// </summary>
        public int[] triangles { get => (int[])tris.Clone(); set => tris = (int[])value?.Clone() ?? new int[0]; }
        /// <summary>
        /// This and the arrays below are stored and returned as is, so a caller changing a returned
        /// array changes the mesh; Unity's getters return copies.
        /// </summary>
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Vector2[] uv3 { get; set; } = new Vector2[0];
        public Vector2[] uv4 { get; set; } = new Vector2[0];
        public Vector2[] uv5 { get; set; } = new Vector2[0];
        public Vector2[] uv6 { get; set; } = new Vector2[0];
        public Vector2[] uv7 { get; set; } = new Vector2[0];
        public Vector2[] uv8 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public Bounds bounds { get; set; }

        public void Clear() => Clear(true);
        /// <summary>
        /// keepVertexLayout is ignored here; in Unity it decides whether the vertex attribute
        /// layout is kept.
        /// </summary>
        public void Clear(bool keepVertexLayout)
        {
            verts = new Vector3[0]; tris = new int[0]; normals = new Vector3[0]; tangents = new Vector4[0];
            uv = uv2 = uv3 = uv4 = uv5 = uv6 = uv7 = uv8 = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0];
        }
        public void MarkDynamic() { }
        public void RecalculateBounds()
        {
            if (verts.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(verts[0], Vector3.zero);
            foreach (var v in verts) b.Encapsulate(v);
            bounds = b;
        }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }
}
