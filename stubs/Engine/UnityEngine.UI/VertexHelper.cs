// Stand-in for the Unity engine: UIVertex and VertexHelper, the vertex lists a Graphic fills in OnPopulateMesh.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Vector4 tangent;
        public Color32 color;
        public Vector4 uv0, uv1, uv2, uv3;
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper : IDisposable
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();

        public VertexHelper() { }
        /// <summary>
        /// Only positions, colors and first UVs are read, with a fixed back-facing normal, while
        /// Unity's constructor also copies the mesh's normals, tangents and other UV sets.
        /// </summary>
        public VertexHelper(Mesh m)
        {
            var p = m.vertices; var c = m.colors32; var uv = m.uv; var tr = m.triangles;
            for (int i = 0; i < p.Length; i++)
                verts.Add(new UIVertex { position = p[i], color = i < c.Length ? c[i] : new Color32(255, 255, 255, 255), uv0 = i < uv.Length ? (Vector4)uv[i] : Vector4.zero, normal = Vector3.back });
            indices.AddRange(tr);
        }

        public void Clear() { verts.Clear(); indices.Clear(); }
        public void Dispose() => Clear();

        public void AddVert(Vector3 position, Color32 color, Vector4 uv0) => AddVert(position, color, uv0, Vector4.zero, Vector3.back, new Vector4(1f, 0f, 0f, -1f));
        public void AddVert(Vector3 position, Color32 color, Vector4 uv0, Vector4 uv1, Vector3 normal, Vector4 tangent)
            => verts.Add(new UIVertex { position = position, color = color, uv0 = uv0, uv1 = uv1, normal = normal, tangent = tangent });
        public void AddTriangle(int idx0, int idx1, int idx2) { indices.Add(idx0); indices.Add(idx1); indices.Add(idx2); }
        public void AddUIVertexTriangleStream(List<UIVertex> vertices)
        {
            int start = verts.Count;
            verts.AddRange(vertices);
            for (int i = 0; i < vertices.Count; i++) indices.Add(start + i);
        }
        // one vertex per triangle corner, as the engine gives it
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (var i in indices) stream.Add(verts[i]);
        }
        /// <summary>
        /// Only positions, colors and first UVs are written, where Unity also fills normals,
        /// tangents and the other UV channels.
        /// </summary>
        public void FillMesh(Mesh mesh)
        {
            mesh.Clear();
            var p = new Vector3[verts.Count]; var c = new Color32[verts.Count]; var uv = new Vector2[verts.Count];
            for (int i = 0; i < verts.Count; i++) { p[i] = verts[i].position; c[i] = verts[i].color; uv[i] = verts[i].uv0; }
            mesh.vertices = p; mesh.colors32 = c; mesh.uv = uv; mesh.triangles = indices.ToArray();
            mesh.RecalculateBounds();
        }
    }
}
