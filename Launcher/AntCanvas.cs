/*
 * Collects the AntGraphic components under this object, puts their textures into the channels of a
 * material supplied by the getter, merges their geometry into one AntMesh and draws it each frame
 * with Graphics.DrawMesh. LateUpdate is driven by three dirty flags. A render-list change
 * re-collects the graphics and forces both other steps, a material change reassigns channels, and
 * a vertex change rebuilds the mesh. This canvas registers its use of the shared material on first
 * use and releases it when the material is swapped or the canvas is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Batches the AntGraphics below it (HUD images) into one mesh drawn with one shared AntMaterial, whose
/// texture channels hold the graphics' textures.
/// </summary>
public class AntCanvas : MonoBehaviour
{
    /// <summary> Gives the shared materials; looked up in the parents when not set. </summary>
    public AntMaterialGetter materialGetter;

    /// <summary> The batch is drawn only while set: pooled HUDs turn it off while they are despawned. </summary>
    public bool NeedRender = true;
    /// <summary>
    /// Set from outside to ask for work in the next LateUpdate; each flag is cleared just before
    /// its step runs.
    /// </summary>
    public bool isMaterialDirty = true;
    public bool isVertexDirty = true;
    public bool isRenderListDirty = true;

    public Transform selfTransform { get; private set; }
    public int InstanceId { get; private set; }

    /// <summary> The texture of each channel in use, and one bit per channel that holds one. </summary>
    public Texture[] channelTextures { get; private set; }
    public int channelFlag { get; private set; }

    private readonly List<AntGraphic> graphics = new List<AntGraphic>();
    private AntMesh antMesh;
    private AntMaterial antMaterial;

    private void Awake()
    {
        selfTransform = transform;
        InstanceId = GetInstanceID();
        antMesh = new AntMesh();
        if (materialGetter == null)
            materialGetter = GetComponentInParent<AntMaterialGetter>(true);
    }

    private void LateUpdate()
    {
        if (isRenderListDirty)
        {
            isRenderListDirty = false;
            graphics.Clear();
            // Inactive children are included. Each graphic is linked back to this canvas, and
            // because the set may have changed, both the material and the mesh are rebuilt.
            GetComponentsInChildren(true, graphics);
            for (int i = 0; i < graphics.Count; i++)
                graphics[i].LinkCanvas(this);
            isMaterialDirty = isVertexDirty = true;
        }
        if (isMaterialDirty)
        {
            isMaterialDirty = false;
            updateMaterial();
        }
        if (isVertexDirty)
        {
            isVertexDirty = false;
            rebuildMesh();
        }
        antMesh.Refresh();
        // Nothing is drawn until a material exists, which needs materialGetter, or while the batch
        // has no vertices.
        if (NeedRender && antMaterial != null && antMesh.vertexCount > 0)
            Graphics.DrawMesh(antMesh.mesh, selfTransform.localToWorldMatrix, antMaterial.material, gameObject.layer);
    }

    private void updateMaterial()
    {
        // Without a getter antMaterial stays null, so LateUpdate never draws.
        if (materialGetter == null)
            return;
        int count = materialGetter.supportChannelCount;
        var textures = new Texture[count];
        var ids = new int[count];
        for (int i = 0; i < graphics.Count; i++)
        {
            var graphic = graphics[i];
            int channel = graphic.ChannelIndex;
            // Graphics that are hidden or have no texture are skipped, as are channels outside the
            // getter's count. When two graphics share a channel, the later one in the list wins,
            // and empty channels keep id 0.
            if (!graphic.IsNeedRender || graphic.texture == null || channel < 0 || channel >= count)
                continue;
            textures[channel] = graphic.texture;
            ids[channel] = graphic.texture.GetInstanceID();
        }
        channelTextures = textures;
        if (antMaterial == null)
        {
            antMaterial = materialGetter.GetAntMaterial(ids);
            antMaterial.AddUsage(this);
        }
        else if (!antMaterial.IsCompatible(ids))
        {
            // A material that cannot hold the new ids is released before one that fits is taken.
            antMaterial.RemoveUsage(this);
            antMaterial = materialGetter.GetAntMaterial(ids);
            antMaterial.AddUsage(this);
        }
        else
        {
            antMaterial.UpdateUsage(this);
        }
        int flag = 0;
        for (int i = 0; i < count; i++)
        {
            if (textures[i] != null)
                flag |= 1 << i;
        }
        channelFlag = flag;
    }

    private void rebuildMesh()
    {
        int vertexCount = 0, triangleCount = 0;
        for (int i = 0; i < graphics.Count; i++)
        {
            if (!graphics[i].IsNeedRender)
                continue;
            vertexCount += graphics[i].vertexCount;
            triangleCount += graphics[i].triangleCount;
        }
        // Sizes are summed first so the mesh is resized once. Both loops must skip the same
        // graphics, or the offsets will not match the allocated size.
        antMesh.Resize(vertexCount, triangleCount);
        int vertexIndex = 0, triangleIndex = 0;
        for (int i = 0; i < graphics.Count; i++)
        {
            var graphic = graphics[i];
            if (!graphic.IsNeedRender)
                continue;
            graphic.FillMeshInfo(vertexIndex, triangleIndex, antMesh);
            // For example, with two graphics of 4 vertices and 2 triangles each, the second fills
            // from vertex 4 and triangle 2.
            vertexIndex += graphic.vertexCount;
            triangleIndex += graphic.triangleCount;
        }
        antMesh.Apply();
    }

    /// <summary> Called when the shared material is merged into another. </summary>
    public void ReplaceMaterial(AntMaterial replaceMat)
    {
        // Only the reference changes; usage is not re-registered here.
        antMaterial = replaceMat;
    }

    private void OnDestroy()
    {
        // Releases this canvas's use of the shared material and frees the mesh.
        antMaterial?.RemoveUsage(this);
        antMaterial = null;
        antMesh?.Destroy();
        antMesh = null;
        graphics.Clear();
    }
}
