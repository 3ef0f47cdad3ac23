/*
 * Feeds a HudImage's vertex list into the shared AntMesh through AntGraphic. Each OnMeshChange
 * event from the image runs onMeshChange, which tracks sprite and texture changes and compares
 * vertex counts. Equal counts with no pending rebuild refresh positions, UVs and colors in place;
 * any other change marks the element dirty, so that FillMeshInfo lays out every stream and the
 * triangle indices again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 外理 Antz 框架相关 MeshRender
/// </summary>
[RequireComponent(typeof(HudImage))]
public class AntImage:AntGraphic
{
    /// <summary>
    /// 是否在网格更新时候检查纹理变化，如果带 Spine 某些功能可以关闭
    /// </summary>
    public bool IsAutoCheckTextureChange = true;

    private HudImage mImg;
    private Sprite mSprite;

    protected override void Awake()
    {
        // Base Awake sets isAwaked, so a repeated call returns here instead of subscribing
        // onMeshChange twice.
        if (isAwaked)
        {
            return;
        }
        base.Awake();
        mImg = gameObject.GetComponent<HudImage>();
        if (mImg == null)
        {
            mImg = gameObject.AddComponent<HudImage>();
        }
        mImg.OnMeshChange += onMeshChange;
        // Called once directly so the first sprite, color and counts are read without waiting for
        // an event.
        onMeshChange(mImg);
    }
    public Sprite sprite
    {
        get 
        {
            return mSprite;
        }
        set 
        {
            // The getter returns mSprite, which only changes when onMeshChange runs.
            mImg.sprite = value;
        }
    }
    public void SetNativeSize()
    {
        mImg.SetNativeSize();
    }
    /// <summary>
    /// 颜色
    /// </summary>
    /// <value></value>
    public override Color color
    {
        get { return _color; }
        set
        {
            _color = value;
            // Unlike the base setter, this does not write the mesh; onMeshChange reads the color
            // back from the image.
            mImg.color = _color;
        }
    }
    /// <summary>
    /// UI 触发了网格修改的回调
    /// </summary>
    /// <param name="img"></param>
    private void onMeshChange(HudImage img)
    {
        Sprite curSprite = mImg.sprite;
        // A texture change is assumed when either sprite is null or, with the check on, the new
        // sprite uses another texture; two sprites sharing one texture only replace mSprite.
        if (curSprite != mSprite)
        {
            //如果进入了以下并列条件的情况，说明贴图发生了变化
            if (mSprite == null || curSprite == null || (IsAutoCheckTextureChange && fTexture != curSprite.texture))
            {
                fTexture = curSprite == null ? null : curSprite.texture;
                //注意顺序，这里如果当前数据不需要渲染
                if (IsNeedRender)
                {
                    isMaterialDirty = true;
                    //因为 UV 发生了变化，需要更新顶点网格数据
                    isVertexDirty = true;
                }
            }
            mSprite = curSprite;
        }

        _color = mImg.color;
        int vertexCount = mImg.vertexList.Count;
        // The vertex list is read as a plain triangle list: 6 vertices give 2 triangles. Same
        // counts and no pending rebuild mean the slice keeps its size and can be rewritten in
        // place.
        int triangleCount = vertexCount / 3;
        //网格数量更改才会刷新数据
        if (!isVertexDirty && vertexCount == this.vertexCount && triangleCount == this.triangleCount)
        {
            RefreshVertex();
            return;
        }
        this.vertexCount = vertexCount;
        this.triangleCount = triangleCount;
        isVertexDirty = true;
    }
    protected override void onVertexRefresh()
    {
        base.onVertexRefresh();
        for (int i = 0, l = mImg.vertexList.Count; i < l; i++)
        {
            UIVertex vertex = mImg.vertexList[i];
            int index = beginVertexIndex + i;
            antMesh.vertexs[index] = toCanvasMatrix.MultiplyPoint3x4(vertex.position);
            antMesh.uvs1[index] = vertex.uv0;
            antMesh.colors[index] = _color;
        }
        antMesh.vertexIsDirty = true;//顶点坐标修改
        antMesh.colorIsDirty = true;//颜色修改
        antMesh.uv1IsDirty = true;//uv修改
    }
    public override void FillMeshInfo(int beginVertexIndex, int beginTriangleIndex, AntMesh antMesh)
    {
        base.FillMeshInfo(beginVertexIndex, beginTriangleIndex, antMesh);
        //如果当前为隐藏状态则赋值零值，来保证坐标始终在金字塔的顶部
        Vector3 curWeight = mImg.sprite == null ? Vector3.zero : weight;
        // Triangle indices are written one per vertex, in order. Example: beginTriangleIndex 4 and
        // beginVertexIndex 10 write triangles[12], [13], ... as 10, 11, ...
        int currentTriangleIndex = beginTriangleIndex * 3;
        for (int i = 0, l = mImg.vertexList.Count; i < l; i++)
        {
            UIVertex vertex = mImg.vertexList[i];
            int index = beginVertexIndex + i;
            //再乘以模型空间变化矩阵获得最终位置
            antMesh.vertexs[index] = toCanvasMatrix.MultiplyPoint3x4(vertex.position);
            antMesh.uvs1[index] = vertex.uv0;
            // Zeroed because this element has no data for these streams and the slice may still
            // hold earlier values.
            antMesh.uvs2[index] = Vector2.zero;
            antMesh.uvs3[index] = Vector2.zero;
            antMesh.uvs4[index] = Vector2.zero;
            antMesh.uvs5[index] = curWeight;
            antMesh.colors[index] = vertex.color;
            antMesh.triangles[currentTriangleIndex + i] = index;
        }
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Unsubscribes after the base cleanup, which does not use mImg.
        mImg.OnMeshChange -= onMeshChange;
        mImg = null;
    }
}
