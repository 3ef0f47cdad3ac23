/*
 * Feeds objects into a depth pass in one of two ways: it copies a UI image's vertices into a
 * pooled mesh draw request, or it hands a scene renderer to a renderer draw request. Instances
 * come from ClassPool through the two Create overloads, which call the matching Init. The mode
 * chosen there decides which request type is held and how Destroy tears it down. In UI mode the
 * proxy subscribes to the image's mesh-change event so the mesh is rebuilt when the image changes.
 * Destroy unsubscribes, cancels the request and pushes the proxy back to the pool, so a proxy must
 * not be used after Destroy.
 */
using Hotfix.Core;
using System;
using UnityEngine;
using UnityEngine.UI;

public class DepthRenderProxy
{
    private const string DepthShader = "Custom/CameraDepthRender";
    private static readonly int _MainTexturePropertyId = Shader.PropertyToID("_MainTex");

    /// <summary>
    /// Reuses a pooled instance when one is available; Init then sets the mode and clears the
    /// destroy flag for this use.
    /// </summary>
    public static DepthRenderProxy Create(ImagePopulateModify img)
    {
        var proxy = ClassPool.Instance.Pop<DepthRenderProxy>();

        if (proxy == null)
        {
            proxy = new DepthRenderProxy();
        }

        proxy.Init(img);
        return proxy;
    }
    public static DepthRenderProxy Create(Renderer renderer)
    {
        var proxy = ClassPool.Instance.Pop<DepthRenderProxy>();

        if (proxy == null)
        {
            proxy = new DepthRenderProxy();
        }

        proxy.Init(renderer);
        return proxy;
    }

    private CameraDrawRequestBase request;

    private ERenderMode renderMode;
    private bool isDestroy;

    private ImagePopulateModify img;

    private Vector3[] meshVertices;
    private Vector2[] meshUVs;
    private Color32[] meshColors;
    private int[] meshIndices;

    private Renderer renderer;

    private DepthRenderProxy() { }

    private void Init(ImagePopulateModify img)
    {
        isDestroy = false;
        renderMode = ERenderMode.UI;
        this.img = img;
        img.OnMeshChange += onMeshChange;
        request = Manager<RenderFeatureManager>.Instance.UIDepthFeature.RequestDrawMesh();
        // Runs the copy once right away, so the request has a mesh before the image next raises
        // OnMeshChange.
        onMeshChange(img);
    }
    private void Init(Renderer renderer)
    {
        isDestroy = false;
        renderMode = ERenderMode.Scene;
        this.renderer = renderer;
        // Scene mode needs no mesh copy because the renderer itself is drawn, so no event
        // subscription or material is set up here.
        var request = Manager<RenderFeatureManager>.Instance.SceneDepthFeature.RequestDrawRenderer();
        request.renderer = renderer;

        this.request = request;
    }

    private void onMeshChange(ImagePopulateModify img)
    {
        var pointCount = img.vertexList.Count;

        // The four arrays are allocated together on first use and afterwards kept in step with the
        // vertex count.
        if (meshIndices == null)
        {
            meshVertices = new Vector3[pointCount];
            meshUVs = new Vector2[pointCount];
            meshColors = new Color32[pointCount];
            meshIndices = new int[pointCount];
        }
        else if (meshIndices.Length != pointCount)
        {
            // Vertex, UV and color arrays are reallocated only when they are too small or more
            // than 24 entries too large. With length 100, a count of 90 keeps them at 100, while a
            // count of 70 shrinks them to 70. The index array is always resized to the exact
            // count, so triangles reference only freshly written entries.
            if (pointCount > meshVertices.Length || pointCount < meshVertices.Length - 24)
            {
                Array.Resize(ref meshVertices, pointCount);
                Array.Resize(ref meshUVs, pointCount);
                Array.Resize(ref meshColors, pointCount);
            }

            Array.Resize(ref meshIndices, pointCount);
        }

        var localToWorld = img.transform.localToWorldMatrix;

        for (int i = 0; i < pointCount; i++)
        {
            // Vertices are baked into world space here, which is why the request's own matrix is
            // set to identity below; a real transform there would be applied twice.
            meshVertices[i] = localToWorld.MultiplyPoint3x4(img.vertexList[i].position);
            meshUVs[i] = img.vertexList[i].uv0;
            meshColors[i] = img.vertexList[i].color;
            meshIndices[i] = i;
        }

        var request = this.request as MeshDrawRequest;

        // Clearing first drops the old triangles, so assigning a shorter vertex array does not
        // trip Unity's check that triangle indices stay in range.
        request.mesh.Clear();
        request.mesh.vertices = meshVertices;
        request.mesh.uv = meshUVs;
        request.mesh.colors32 = meshColors;
        request.mesh.triangles = meshIndices;
        request.localToWorldMatrix = Matrix4x4.identity;

        // The material is fetched once per UI use and handed back to ShaderManager in Destroy.
        if (request.material == null)
        {
            request.material = ShaderManager.GetMaterial(DepthShader);
        }

        // A null sprite clears the texture, so the previous sprite's texture does not stay bound.
        if (img.sprite != null)
        {
            request.material.SetTexture(_MainTexturePropertyId, img.sprite.texture);
        }
        else
        {
            request.material.SetTexture(_MainTexturePropertyId, null);
        }

    }

    public void Destroy()
    {
        // Makes Destroy idempotent, so the same instance is never pushed into the pool twice.
        if (isDestroy)
            return;

        isDestroy = true;

        if (renderMode == ERenderMode.UI)
        {
            img.OnMeshChange -= onMeshChange;
            img = null;

            ShaderManager.ReleaseMaterial(request.material);
            request.material = null;
            Manager<RenderFeatureManager>.Instance.UIDepthFeature.CancelMeshDraw(request as MeshDrawRequest);
            request = null;

            meshVertices = null;
            meshUVs = null;
            meshColors = null;
            meshIndices = null;
        }
        else if (renderMode == ERenderMode.Scene)
        {
            Manager<RenderFeatureManager>.Instance.SceneDepthFeature.CancelRendererDraw(request as RendererDrawRequest);
            request = null;
            renderer = null;
        }

        // The proxy returns to the pool only after its references are dropped; the next Create
        // refills it through Init.
        ClassPool.Instance.Push(this);
    }
}
