using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An Image that keeps the vertices of its last mesh and tells OnMeshChange whenever the mesh is
/// rebuilt, so the mesh can be drawn again elsewhere (depth rendering).
/// </summary>
public class ImagePopulateModify : Image
{
    public readonly List<UIVertex> vertexList = new List<UIVertex>();
    public event Action<ImagePopulateModify> OnMeshChange;

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        base.OnPopulateMesh(vh);
        vertexList.Clear();
        vh.GetUIVertexStream(vertexList);
        OnMeshChange?.Invoke(this);
    }
}
