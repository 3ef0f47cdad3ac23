using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An Image whose mesh is batched by an AntImage: it keeps the vertices it builds and tells when they change.
/// </summary>
public class HudImage : Image
{
    /// <summary> The vertices of the image as a triangle list. </summary>
    public readonly List<UIVertex> vertexList = new List<UIVertex>();

    public event Action<HudImage> OnMeshChange;

    protected override void OnPopulateMesh(VertexHelper toFill)
    {
        base.OnPopulateMesh(toFill);
        vertexList.Clear();
        toFill.GetUIVertexStream(vertexList);
        OnMeshChange?.Invoke(this);
    }
}
