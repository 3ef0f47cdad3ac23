/*
 * Renders registered renderers and meshes into an off-screen texture through a camera command
 * buffer. Once a RenderFeature is initialised with a camera, it owns a temporary RenderTexture and
 * a CommandBuffer attached at a chosen CameraEvent. Callers obtain pooled MeshDrawRequest or
 * RendererDrawRequest objects from it, fill them in, and cancel them when done. Requesting or
 * cancelling only marks the feature dirty, and OnLateUpdate then re-records the whole command
 * buffer once. Requests are taken from and returned to ClassPoolAot, so an instance and its Mesh
 * can be handed out again after cancellation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Experimental.Rendering;

/// <summary>
/// A pooled request to draw a mesh with a matrix and an optional property block; the Mesh object
/// stays with the instance across reuse.
/// </summary>
public class MeshDrawRequest : CameraDrawRequestBase
{
    public MaterialPropertyBlock matPropertyBlock;
    public Matrix4x4 localToWorldMatrix;

    /// <summary>
    /// Reuses a pooled instance when one is available. Otherwise a new instance takes the next
    /// spawnid as its instanceId, which RenderFeature uses as its dictionary key.
    /// </summary>
    public static MeshDrawRequest Create()
    {
        MeshDrawRequest request = Singleton<ClassPoolAot>.Instance.Pop<MeshDrawRequest>();
        if (request == null)
        {
            ++spawnid;
            int instanceId = spawnid;
            request = new MeshDrawRequest(instanceId);
        }
        // Reset on both paths, so a recycled instance is live again.
        request.isDestroy = false;
        return request;
    }

    private MeshDrawRequest(int instanceId)
    {
        this.instanceId = instanceId;
        mesh = new Mesh();
    }

    public Mesh mesh
    {
        get;
        private set;
    }

    /// <summary>
    /// If the pool accepts the instance, the mesh is cleared but kept for the next user; if the
    /// pool rejects it, the mesh reference is dropped.
    /// </summary>
    protected override void OnDestroy()
    {
        localToWorldMatrix = Matrix4x4.identity;
        if (Singleton<ClassPoolAot>.Instance.Push(this))
            mesh.Clear();
        else
            mesh = null;
    }
}

public class RendererDrawRequest : CameraDrawRequestBase
{
    public Renderer renderer;

    public static RendererDrawRequest Create()
    {
        RendererDrawRequest request = Singleton<ClassPoolAot>.Instance.Pop<RendererDrawRequest>();
        if (request == null)
        {
            ++spawnid;
            int instanceId = spawnid;
            request = new RendererDrawRequest(instanceId);
        }
        request.isDestroy = false;
        return request;
    }

    private RendererDrawRequest(int instanceId)
    {
        this.instanceId = instanceId;
    }

    /// <summary>
    /// The renderer reference is cleared so a pooled instance does not keep the old renderer.
    /// </summary>
    protected override void OnDestroy()
    {
        renderer = null;
        Singleton<ClassPoolAot>.Instance.Push(this);
    }
}

[System.Serializable]
public class RenderFeature
{
    /// <summary>
    /// featureName is the key that GetRenderFeature, AddRenderFeature and RemoveRenderFeature match
    /// on.
    /// </summary>
    [Header("以下为设置相关，可鼠标悬停在变量上看说明")]
    [SerializeField]
    [Tooltip("本Feature名，这是Feature的唯一标识，同一个Pipeline中不可重复【必要】")]
    string featureName = string.Empty;
    [SerializeField]
    [Tooltip("渲染目标贴图在shader全局变量中的变量名【非必要】(如果未设置，将不会设置到Shader全局变量中去)")]
    string shaderTextureName;
    [SerializeField]
    [Tooltip("渲染目标贴图尺寸【必要】(最好与设计分辨率比例保持一至)")]
    Vector2Int textureSize;
    [SerializeField]
    [Tooltip("渲染目标图格式【必要】")]
    GraphicsFormat textureFormat;
    [SerializeField]
    [Tooltip("渲染目标图背景色【必要】")]
    Color textureClearColor;
    [SerializeField]
    [Tooltip("CMD命令执行时机【必要】")]
    CameraEvent cameraEvent = CameraEvent.BeforeDepthNormalsTexture;
    [SerializeField]
    [Tooltip("渲染缺省材质球【非必要】(如在渲染请求中未提供指定材质球，将使用此材质球渲染)")]
    Material defaultMaterial;
    [SerializeField]
    [Tooltip("缺省材质球渲染时所使用的Pass index【非必要】")]
    int defaultMaterialShaderPassIndex;
    /// <summary>
    /// When this is false, Init must be called by hand after the pipeline has handed over the
    /// camera.
    /// </summary>
    [SerializeField]
    [Tooltip("是否自动初始化【非必要】(为true时会在Awake里自动初始化，否则需要外部调用Init方法)")]
    bool isAutoInit;

    bool isInit;
    Camera camera;
    Dictionary<int, RendererDrawRequest> dicRenderers = new Dictionary<int, RendererDrawRequest>();
    Dictionary<int, MeshDrawRequest> dicMeshs = new Dictionary<int, MeshDrawRequest>();
    CommandBuffer cmdBuf;
    public string Name { get { return featureName; } }
    public RenderTexture targetTexture { get; private set; }
    int targetTexturePropertyId;

    /// <summary>
    /// Set by every add or cancel; because it is serialized, it can also be ticked in the Inspector
    /// to force a rebuild.
    /// </summary>
    [SerializeField]
    bool isRenderDirty;

    internal void OnEnterPipeline(Camera camera)
    {
        this.camera = camera;
        if (isAutoInit)
            Init();
    }

    /// <summary>
    /// Needs the camera from OnEnterPipeline and runs only once; a repeat call returns without
    /// allocating anything.
    /// </summary>
    public void Init()
    {
        if (camera == null)
        {
            Debug.LogError("RenderFeature还未加入RenderFeaturePipeline，请先加入队列后再试！");
            return;
        }
        if (isInit)
            return;
        isInit = true;

        cmdBuf = new CommandBuffer();
        cmdBuf.name = featureName;

        // The temporary texture has no depth buffer (depth 0) and is released in Destroy.
        targetTexture = RenderTexture.GetTemporary(textureSize.x, textureSize.y, 0, textureFormat);
        cmdBuf.SetRenderTarget(targetTexture);
        cmdBuf.ClearRenderTarget(true, true, textureClearColor);

        camera.AddCommandBuffer(cameraEvent, cmdBuf);

        // The texture is published as a global shader texture only when a name is configured; the
        // id is kept so Destroy can unset it.
        if (!string.IsNullOrEmpty(shaderTextureName))
        {
            targetTexturePropertyId = Shader.PropertyToID(shaderTextureName);
            Shader.SetGlobalTexture(targetTexturePropertyId, targetTexture);
        }
    }    

    /// <summary>
    /// Several adds or cancels within one frame lead to a single re-recording here.
    /// </summary>
    public void OnLateUpdate()
    {
        if (isRenderDirty)
        {
            isRenderDirty = false;
            refreshCmdBuffer();
        }
    }

    /// <summary>
    /// Re-records from scratch: clear, bind and clear the target, then draw every renderer followed
    /// by every mesh. Requests without a material fall back to defaultMaterial and its pass index.
    /// Values such as the matrix are recorded as they are now, so later edits show only after the
    /// next rebuild.
    /// </summary>
    void refreshCmdBuffer()
    {
        cmdBuf.Clear();
        cmdBuf.SetRenderTarget(targetTexture);
        cmdBuf.ClearRenderTarget(true, true, textureClearColor);
        foreach (var kv in dicRenderers)
        {
            var data = kv.Value;
            if (data.material != null)
                cmdBuf.DrawRenderer(data.renderer, data.material, data.submeshIndex, data.shaderPassIndex);
            else
                cmdBuf.DrawRenderer(data.renderer, defaultMaterial, data.submeshIndex, defaultMaterialShaderPassIndex);
        }

        foreach (var kv in dicMeshs)
        {
            var data = kv.Value;
            // Meshes are always drawn with submesh 0.
            if (data.material != null)
                cmdBuf.DrawMesh(data.mesh, data.localToWorldMatrix, data.material, 0, data.shaderPassIndex, data.matPropertyBlock);
            else
                cmdBuf.DrawMesh(data.mesh, data.localToWorldMatrix, defaultMaterial, 0, defaultMaterialShaderPassIndex, data.matPropertyBlock);
        }
    }

    /// <summary>
    /// Returns null until Init has run. The caller fills in the request after this returns, which
    /// still counts because recording waits for OnLateUpdate.
    /// </summary>
    public RendererDrawRequest RequestDrawRenderer()
    {
        if (!isInit)
            return null;
        var request = RendererDrawRequest.Create();
        // Dictionary.Add throws if this instanceId is already a key.
        dicRenderers.Add(request.instanceId, request);
        isRenderDirty = true;
        return request;
    }

    /// <summary>
    /// The request goes back to its pool, so the caller must drop its reference to it.
    /// </summary>
    public void CancelRendererDraw(RendererDrawRequest request)
    {
        if (!isInit)
            return;
        dicRenderers.Remove(request.instanceId);
        request.Destroy();
        isRenderDirty = true;
    }

    public MeshDrawRequest RequestDrawMesh()
    {
        if (!isInit)
            return null;
        var request = MeshDrawRequest.Create();
        dicMeshs.Add(request.instanceId, request);
        isRenderDirty = true;
        return request;
    }

    public void CancelMeshDraw(MeshDrawRequest request)
    {
        if (!isInit)
            return;
        dicMeshs.Remove(request.instanceId);
        request.Destroy();
        isRenderDirty = true;
    }

    /// <summary>
    /// Does nothing unless initialised. Removes the command buffer from the camera before disposing
    /// of it, returns the temporary texture and destroys every outstanding request.
    /// </summary>
    public void Destroy()
    {
        if (!isInit)
            return;
        isInit = false;

        camera.RemoveCommandBuffer(cameraEvent, cmdBuf);

        if (targetTexturePropertyId != 0)
        {
            Shader.SetGlobalTexture(targetTexturePropertyId, null);
            targetTexturePropertyId = 0;
        }

        cmdBuf.Dispose();
        cmdBuf = null;

        // The name, the camera and both dictionaries are nulled, so this instance is not reusable
        // afterwards.
        featureName = null;
        shaderTextureName = null;
        defaultMaterial = null;
        camera = null;

        RenderTexture.ReleaseTemporary(targetTexture);
        targetTexture = null;

        foreach (var kv in dicRenderers)
            kv.Value.Destroy();
        dicRenderers = null;

        foreach (var kv in dicMeshs)
            kv.Value.Destroy();
        dicMeshs = null;

        isRenderDirty = false;
    }
}
