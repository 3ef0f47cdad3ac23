/*
 * Base component for one element drawn into a slice of a shared AntMesh owned by an AntCanvas. The
 * canvas hands over the mesh and the slice's start offsets through FillMeshInfo, which clears
 * isVertexDirty. After that, transform setters and color and weight updates rewrite only that
 * slice in place through RefreshVertex, InternalUpdateColor and InternalUpdateWeight. Setting
 * isMaterialDirty or isVertexDirty to true also flags the linked canvas, so a change that needs a
 * rebuild is pushed upward, and while a rebuild is pending the in-place updates skip. The channel
 * index is packed into a uv5 weight carried by every vertex of the slice.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 外理 Antz 框架相关 MeshRender
/// </summary>
public abstract class AntGraphic : MonoBehaviour
{
    /// <summary>
    /// 顶点个数
    /// </summary>
    /// <value></value>
    public int vertexCount { get; protected set; }
    /// <summary>
    /// 三角形个数
    /// </summary>
    /// <value></value>
    public int triangleCount { get; protected set; }
    /// <summary>
    /// 显示内容对应的 贴图资源
    /// </summary>
    /// <value></value>
    public Texture texture
    {
        get { return fTexture; }
        set
        {
            // Only a different texture reference flags the material; assigning the same texture
            // again does nothing.
            if (fTexture != value)
            {
                fTexture = value;
                //最终的结果就是材质需要刷新
                isMaterialDirty = true;
            }
        }
    }
    /// <summary>
    /// 是否需要刷新材质状态
    /// </summary>
    /// <value></value>
    public bool isMaterialDirty
    {
        get { return _isMaterialDirty; }
        set
        {
            _isMaterialDirty = value;
            // Only a true value is pushed to the canvas; setting false clears this element's flag
            // alone and leaves the canvas flag as it is.
            if (_isMaterialDirty && canvas != null)
            {
                canvas.isMaterialDirty = true;
            }
        }
    }
    /// <summary>
    /// 是否需要刷新顶点数据状态
    /// </summary>
    /// <value></value>
    public bool isVertexDirty
    {
        get { return _isVertexDirty; }
        set
        {
            _isVertexDirty = value;
            // Same one-way push as isMaterialDirty: FillMeshInfo sets this false without touching
            // the canvas flag.
            if (_isVertexDirty && canvas != null)
            {
                canvas.isVertexDirty = true;
            }
        }
    }
    /// <summary>
    /// 颜色
    /// </summary>
    /// <value></value>
    public virtual Color color
    {
        get { return _color; }
        set
        {
            _color = value;
            // The base setter stores the color and writes it straight into the mesh slice;
            // AntImage overrides this setter.
            InternalUpdateColor();
        }
    }
    //UIVertex 不同渠道的索引值
    [SerializeField]
    protected int _channelIndex;
    /// <summary>
    /// 渠道索引
    /// </summary>
    /// <value></value>
    //自定义修改
    public int ChannelIndex
    {
        get { return _channelIndex; }
    }
    //是否需要渲染标识 （优化） 
    //Antz里这个字段用的挺多
    [SerializeField]
    protected bool _needRender = true;
    /// <summary>
    /// 是否需要渲染
    /// </summary>
    /// <value></value>
    public virtual bool IsNeedRender
    {
        // Rendering requires all three: the flag, the component being enabled and the GameObject
        // being active in the hierarchy.
        get { return _needRender && enabled && gameObject.activeInHierarchy; }
        set
        {
            // Any toggle forces a vertex rebuild so the slice is laid out again; only switching on
            // also needs the material rebuilt.
            if (_needRender != value)
            {
                _needRender = value;
                //如果设置不需要刷新或者需要刷新，则更新顶点 ps:逻辑值应该属于外部设置。
                isVertexDirty = true;

                if (value)
                {
                    //设置需要刷新，则更新材质
                    isMaterialDirty = true;
                }
            }
        }
    }
    //表示每帧 Mesh 的渲染的起始顶点偏移量
    protected int beginVertexIndex = -1;
    //表示每帧 Mesh 的渲染的起始三角形索引偏移量
    protected int beginTriangleIndex = -1;
    //材质是否为脏数据，更改下一次刷新会重新获取材质
    protected bool _isMaterialDirty = true;
    //顶点数据是否为脏数据，更改下一次刷新将会重新获取数据
    protected bool _isVertexDirty = true;
    //颜色
    protected Color _color = Color.white;
    /// <summary>
    /// Backing field for texture; AntImage writes it directly so that it can decide on its own when
    /// the material flag is set.
    /// </summary>
    protected Texture fTexture;
    //tangent 中用于存储权重的网格
    protected AntMesh antMesh;
    //变换对象
    protected Transform mTransform;
    //权重
    protected Vector2 weight;
    //已经Awake，Awake方法被调用了
    protected bool isAwaked;


    /// <summary>
    /// Assigned by LinkCanvas or OnTransformParentChanged; RefreshVertex and FillMeshInfo read its
    /// transform to build toCanvasMatrix.
    /// </summary>
    protected AntCanvas canvas;
    //注意模型空间的转换是基于AntCanvas进行的
    protected Matrix4x4 toCanvasMatrix;

    protected virtual void Awake()
    {
        // isAwaked lets subclasses such as AntImage ignore a repeated Awake call.
        isAwaked = true;
        mTransform = transform;
        weight = GetWeight();
        if (canvas != null)
        {
            // With a canvas already linked this attempts an in-place refresh, which still returns
            // early until FillMeshInfo has supplied a mesh.
            RefreshVertex();
        }
    }
    protected virtual void OnEnable()
    {
        // Both enabling and disabling change IsNeedRender, so the slice and material must be
        // rebuilt either way.
        isVertexDirty = isMaterialDirty = true;
    }
    protected virtual void OnDisable()
    {
        isVertexDirty = isMaterialDirty = true;
    }
    private void OnTransformParentChanged()
    {
        // Searches this object and its parents, including inactive ones, for the canvas to use
        // after the move.
        var newCanvas = gameObject.GetComponentInParent<AntCanvas>(true);
        //之前已经关联,并且本次有产生了关联变更
        if (canvas != null && newCanvas != canvas)
        {
            //有关联关系发生了变化，需要重新整理一下请求队列
            canvas.isRenderListDirty = true;
            canvas.isMaterialDirty = true;
            canvas.isVertexDirty = true;
        }
        // The old canvas is flagged above because it must drop this element; the new one only
        // needs its render list rebuilt, and this element's own dirty flags below then reach it
        // too.
        canvas = newCanvas;
        if (canvas != null)
        {
            canvas.isRenderListDirty = true;
        }
        isMaterialDirty = isVertexDirty = true;
    }
    /// <summary>
    /// 设置当前可见状态，本方法将会影响本对象的权重计算
    /// </summary>
    /// <param name="bl">True 可显示</param>
    public void SetActive(bool bl)
    {
        // Showing recomputes the packed channel weight and hiding zeroes it; either way only uv5
        // of the current slice is rewritten, with no rebuild.
        if (bl)
        {
            weight = GetWeight();
        }
        else
        {
            weight = Vector2.zero;
        }
        InternalUpdateWeight();
    }
    /// <summary>
    /// 根据通道来获取
    /// </summary>
    /// <returns></returns>
    protected Vector2 GetWeight()
    {
        // Sets a 1 in the slot for _channelIndex and packs slots 0-1 into x and slots 2-3 into y.
        // Example: index 1 gives slots [0,1,0,0], so x = PackUV(0,1) = 511 and y = 0; index 2
        // gives x = 0 and y = 511 * 4096 = 2093056. An index outside 0-3 leaves every slot 0 and
        // returns (0,0).
        int[] channels = new int[4];
        if (_channelIndex >= 0 && _channelIndex < 4)
        {
            channels[_channelIndex] = 1;
        }
        Vector2 currentPackUV = Vector2.zero;
        currentPackUV.x = PackUV(channels[0], channels[1]);
        currentPackUV.y = PackUV(channels[2], channels[3]);
        return currentPackUV;
    }
    /// <summary>
    /// 本地坐标
    /// 这个地方跟 UI 的更新机制有点不一样，当产生了变化的时候会即时刷新对应节点的顶点网格
    /// </summary>
    /// <value></value>
    public Vector3 localPosition
    {
        get
        {
            //防止子类 Awake 时序出问题导致 mTransform 为空的可能
            if (mTransform == null)
            {
                mTransform = transform;
            }
            return mTransform.localPosition;
        }
        set
        {
            // Writing a transform value refreshes the slice at once when a canvas is linked,
            // instead of waiting for the next rebuild; position, localScale and rotation behave
            // the same way.
            mTransform.localPosition = value;
            if (canvas != null)
            {
                RefreshVertex();
            }
        }
    }
    /// <summary>
    /// 全局坐标
    /// </summary>
    /// <value></value>
    public Vector3 position
    {
        get
        {
            return mTransform.position;
        }
        set
        {
            mTransform.position = value;
            if (canvas != null)
            {
                RefreshVertex();
            }
        }
    }
    /// <summary>
    /// 局部缩放
    /// </summary>
    /// <value></value>
    public Vector3 localScale
    {
        get
        {
            return mTransform.localScale;
        }
        set
        {
            mTransform.localScale = value;
            if (canvas != null)
            {
                RefreshVertex();
            }
        }
    }
    /// <summary>
    /// 旋转
    /// </summary>
    /// <value></value>
    public Quaternion rotation
    {
        get
        {
            return mTransform.rotation;
        }
        set
        {
            mTransform.rotation = value;
            if (canvas != null)
            {
                RefreshVertex();
            }
        }
    }
    /// <summary>
    /// 内部实现的权重更新
    /// </summary>
    public virtual void InternalUpdateWeight()
    {
        // Skips when there is no mesh yet or a rebuild is pending, since FillMeshInfo will write
        // uv5 for the whole slice anyway.
        if (antMesh == null || isVertexDirty)
        {
            return;
        }
        // Covers exactly this element's slice: vertexCount entries starting at beginVertexIndex.
        for (int i = beginVertexIndex, l = beginVertexIndex + vertexCount; i < l; i++)
        {
            antMesh.uvs5[i] = weight;
        }
        //标记为修改状态，此状态会影响渲染
        antMesh.uv5IsDirty = true;
    }
    /// <summary>
    /// 刷新顶点，此操作用于坐标系变换后刷新内部顶点
    /// </summary>
    public void RefreshVertex()
    {
        if (antMesh == null || isVertexDirty)
        {
            return;
        }
        // Composes local-to-world with the canvas's world-to-local, so vertices end up in the
        // canvas's local space for onVertexRefresh to use.
        toCanvasMatrix = canvas.selfTransform.worldToLocalMatrix * mTransform.localToWorldMatrix;
        onVertexRefresh();
        antMesh.vertexIsDirty = true;
    }
    /// <summary>
    /// 顶点刷新回调
    /// </summary>
    protected virtual void onVertexRefresh()
    {

    }
    /// <summary>
    /// 内部实现的颜色更新
    /// </summary>
    public virtual void InternalUpdateColor()
    {
        // Same guard as InternalUpdateWeight; the stored color is written to every vertex of the
        // slice.
        if (antMesh == null || isVertexDirty)
        {
            return;
        }
        for (int i = beginVertexIndex, l = beginVertexIndex + vertexCount; i < l; i++)
        {
            antMesh.colors[i] = _color;
        }
        antMesh.colorIsDirty = true;
    }
    /// <summary>
    /// 填充顶点数据，本方法会被 CustomSpriteRenderer 调用
    /// </summary>
    /// <param name="beginVertexIndex">开始渲染攻的顶点索引</param>
    /// <param name="beginTriangleIndex">开始三角形组的索引</param>
    /// <param name="antMesh">顶点组</param>
    public virtual void FillMeshInfo(int beginVertexIndex, int beginTriangleIndex, AntMesh antMesh)
    {
        // Subclasses call this first: it records the slice offsets and the mesh and computes
        // toCanvasMatrix before they write vertex data.
        this.beginVertexIndex = beginVertexIndex;
        this.beginTriangleIndex = beginTriangleIndex;
        this.antMesh = antMesh;
        toCanvasMatrix = canvas.selfTransform.worldToLocalMatrix * mTransform.localToWorldMatrix;
        // Clearing the flag re-enables the in-place updates; a false value is not pushed to the
        // canvas.
        isVertexDirty = false;
    }
    public void LinkCanvas(AntCanvas canvas)
    {
        // Relinking the same canvas is ignored; a new link tries an in-place refresh.
        if (canvas == this.canvas)
        {
            return;
        }
        this.canvas = canvas;
        if (mTransform == null)
        {
            mTransform = transform;
        }
        RefreshVertex();
    }
    protected float PackUV(float x, float y)
    {
        // Scales each input by 511 and shifts x up by 12 bits (times 4096). Example: PackUV(1,0) =
        // 511 * 4096 = 2093056 and PackUV(0,1) = 511. The largest result, 2093567, is below 2^24,
        // so the float holds it exactly.
        int ix = (int)(x * 511);
        int iy = (int)(y * 511);
        double rx = ix * 4096;
        return (float)(rx + iy);
    }
    protected virtual void OnDestroy()
    {
        // The canvas is flagged while its reference is still held; isMaterialDirty and texture
        // below are also set before canvas is cleared, so their flags still reach it.
        if (canvas != null)
        {
            //这里只需要标记渲染顺序的队列为脏数据，在渲染前整理这个队列确保显示层级就可以
            canvas.isRenderListDirty = true;
        }
        //我们在这里增加一个回收的功能，如果以后出现节点回收，则不必重新构建材质
        isMaterialDirty = true;
        isVertexDirty = true;
        texture = null;
        antMesh = null;
        mTransform = null;
        canvas = null;
    }
}
