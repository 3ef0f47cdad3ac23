/*
 * Holds the CPU-side vertex streams for one shared Unity Mesh: positions, five UV sets, tangents,
 * colors and triangle indices. Graphics write into their slices of these arrays and raise the
 * matching dirty flags; Refresh then uploads only the flagged streams, while Apply rebuilds the
 * whole mesh. Resize swaps arrays through per-type pools, so repeated size changes reuse memory.
 */
using UnityEngine;

public class AntMesh
{
    /// <summary>
    /// 顶点的数量
    /// </summary>
    /// <value></value>
    public int vertexCount { get; private set; } = -1;
    /// <summary>
    /// 三角形的数量
    /// </summary>
    public int triangleCount { get; private set; }
    /// <summary>
    /// 最终提交的网格
    /// </summary>
    public Mesh mesh { get; private set; }
    public Vector3[] vertexs;
    public Vector2[] uvs1, uvs2, uvs3, uvs4, uvs5;
    public Vector4[] tangents;
    public Color[] colors;
    public int[] triangles;
    //缓存临时顶点数组的池
    private readonly AntRenderArrayPool<Vector2> vec2AryPool = new AntRenderArrayPool<Vector2>(32, 250);
    /// <summary>
    /// Every pool but the triangle pool accepts a cached array up to 32 elements longer than asked;
    /// the triangle pool uses 0 and matches exact lengths only.
    /// </summary>
    private readonly AntRenderArrayPool<Vector3> vec3AryPool = new AntRenderArrayPool<Vector3>(32, 50);
    private readonly AntRenderArrayPool<Vector4> vec4AryPool = new AntRenderArrayPool<Vector4>(32, 50);
    private readonly AntRenderArrayPool<Color> colorAryPool = new AntRenderArrayPool<Color>(32, 50);
    private readonly AntRenderArrayPool<int> triangleAryPool = new AntRenderArrayPool<int>(0, 50);
    public bool vertexIsDirty;
    public bool uv5IsDirty;
    public bool tangentIsDirty;
    public bool colorIsDirty;
    public bool triangleIsDirty;
    public bool uv1IsDirty;
    public bool uv2IsDirty;
    public bool uv3IsDirty;
    public bool uv4IsDirty;
    public AntMesh()
    {
        // HideAndDontSave keeps the mesh out of the hierarchy and out of saved scenes.
        mesh = new Mesh
        {
            hideFlags = HideFlags.HideAndDontSave
        };
    }
    /// <summary>
    /// 调整网格大小
    /// </summary>
    /// <param name="vertexCount">顶点个数</param>
    /// <param name="triangleCount">三角形个数</param>
    public void Resize(int vertexCount, int triangleCount)
    {
        if (vertexCount >= 0 && this.vertexCount != vertexCount)
        {
            // Arrays are replaced when growing, or when shrinking by more than 32; a smaller drop
            // keeps the larger arrays. Example: going from 100 to 80 keeps them, from 100 to 60
            // rents new ones. The first call always allocates, since vertexs is null.
            if (vertexs == null || vertexCount > this.vertexCount || vertexCount < this.vertexCount - 32)
            {
                returnAryData();
                vertexs = vec3AryPool.Rent(vertexCount);
                // vertexs may come back longer than requested, so every other stream is rented at
                // that exact length to stay in step with it.
                tangents = rentExact(vec4AryPool, vertexs.Length);
                colors = rentExact(colorAryPool, vertexs.Length);
                uvs1 = rentExact(vec2AryPool, vertexs.Length);
                uvs2 = rentExact(vec2AryPool, vertexs.Length);
                uvs3 = rentExact(vec2AryPool, vertexs.Length);
                uvs4 = rentExact(vec2AryPool, vertexs.Length);
                uvs5 = rentExact(vec2AryPool, vertexs.Length);
            }
            this.vertexCount = vertexCount;
        }
        if (triangleCount >= 0 && triangleCount != this.triangleCount)
        {
            if (triangles != null)
            {
                triangleAryPool.Return(triangles);
            }
            // Three indices per triangle.
            triangles = triangleAryPool.Rent(triangleCount * 3);
            this.triangleCount = triangleCount;
        }
    }
    private static T[] rentExact<T>(AntRenderArrayPool<T> pool, int length)
    {
        T[] ary = pool.Rent(length);
        // A pooled array of a different length is not used; a new one of the exact length is made
        // instead.
        return ary.Length == length ? ary : new T[length];
    }
    private void returnAryData()
    {
        if (vertexs != null)
        {
            vec3AryPool.Return(vertexs);
            vec4AryPool.Return(tangents);
            colorAryPool.Return(colors);
            vec2AryPool.Return(uvs1);
            vec2AryPool.Return(uvs2);
            vec2AryPool.Return(uvs3);
            vec2AryPool.Return(uvs4);
            vec2AryPool.Return(uvs5);
        }
    }
    /// <summary>
    /// 刷新数据，当出现修改时
    /// </summary>
    public void Refresh()
    {
        //当数据产生了修改的时候，执行网格成员赋值操作
        if (vertexIsDirty)
        {
            // MarkDynamic hints to Unity that the mesh is updated often.
            mesh.MarkDynamic();
            mesh.vertices = vertexs;
        }
        if (uv5IsDirty)
        {
            mesh.uv5 = uvs5;
        }
        if (tangentIsDirty)
        {
            mesh.tangents = tangents;
        }
        if (colorIsDirty)
        {
            mesh.colors = colors;
        }
        if (triangleIsDirty)
        {
            mesh.triangles = triangles;
        }
        if (uv1IsDirty)
        {
            mesh.uv = uvs1;
        }
        if (uv2IsDirty)
        {
            mesh.uv2 = uvs2;
        }
        if (uv3IsDirty)
        {
            mesh.uv3 = uvs3;
        }
        if (uv4IsDirty)
        {
            mesh.uv4 = uvs4;
        }
        //还原脏数据状态
        vertexIsDirty = uv5IsDirty = tangentIsDirty = colorIsDirty = triangleIsDirty = uv1IsDirty = uv2IsDirty = uv3IsDirty = uv4IsDirty = false;
    }
    /// <summary>
    /// 应用网格数据
    /// </summary>
    public void Apply()
    {
        vertexIsDirty = uv5IsDirty = tangentIsDirty = colorIsDirty = triangleIsDirty = uv1IsDirty = uv2IsDirty = uv3IsDirty = uv4IsDirty = false;
        // Clearing first lets vertex and triangle arrays of any new size be assigned without old
        // indices pointing past the new vertex count.
        mesh.Clear();
        mesh.MarkDynamic();
        mesh.vertices = vertexs;
        mesh.tangents = tangents;
        mesh.uv = uvs1;
        mesh.uv2 = uvs2;
        mesh.uv3 = uvs3;
        mesh.uv4 = uvs4;
        mesh.uv5 = uvs5;
        mesh.colors = colors;
        mesh.triangles = triangles;
    }
    /// <summary>
    /// 释放对应数据
    /// </summary>
    public void Destroy()
    {
        // Arrays go back to the pools before the references are dropped.
        returnAryData();
        vertexIsDirty = uv5IsDirty = tangentIsDirty = colorIsDirty = triangleIsDirty = uv1IsDirty = uv2IsDirty = uv3IsDirty = uv4IsDirty = false;
        if (mesh != null)
        {
            // Object.Destroy is only allowed in play mode, so edit mode uses DestroyImmediate.
            if (Application.isPlaying)
            {
                Object.Destroy(mesh);
            }
            else
            {
                Object.DestroyImmediate(mesh);
            }
        }
        mesh = null;
        colors = null;
        triangles = null;
        vertexs = null;
        uvs5 = null;
        tangents = null;
        uvs1 = uvs2 = uvs3 = uvs4 = null;
    }
}
