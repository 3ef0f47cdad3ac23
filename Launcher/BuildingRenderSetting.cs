/*
 * Points the attached camera at a temporary render texture, exposes it to shaders as a global
 * texture named RenderTargetName, and releases it on destroy; the culling flag only switches the
 * background alpha.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class BuildingRenderSetting : MonoBehaviour
{
    public string RenderTargetName;

    public Vector2Int RenderTargetSize;

    private Camera camera = null;

    [SerializeField]
    private bool onlyCullingBuildingLayer = true;

    public bool isOnlyCullingBuildingLayer
    {
        get
        {
            return onlyCullingBuildingLayer;
        }
    }

    private RenderTexture targetRT;

    private void Awake()
    {
        camera = gameObject.GetComponent<Camera>();

        // Size is read once here; later changes to RenderTargetSize do not resize the texture.
        targetRT = RenderTexture.GetTemporary(RenderTargetSize.x, RenderTargetSize.y);

        camera.targetTexture = targetRT;

        Shader.SetGlobalTexture(Shader.PropertyToID(RenderTargetName), targetRT);

        OnlyCullingBuilding(onlyCullingBuildingLayer);
    }

    private void OnDestroy()
    {
        if (targetRT != null)
        {
            // Detach only if the camera still targets this texture, leaving any other assignment
            // alone.
            if (camera != null && camera.targetTexture == targetRT)
                camera.targetTexture = null;
            RenderTexture.ReleaseTemporary(targetRT);
            targetRT = null;
        }
    }

    public void OnlyCullingBuilding(bool bl)
    {
        onlyCullingBuildingLayer = bl;

        var bg = camera.backgroundColor;
        bg.a = bl? 0 : 1;
        camera.backgroundColor = bg;
    }
}
