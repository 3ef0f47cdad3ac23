using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Draws an object's parts that others hide again, on a camera at a camera event: SetRenderState
/// picks the camera, event and pass, RefreshRenderCmd gathers the renderers that the draw covers.
/// </summary>
public class RenderOcclusionShowEffect : MonoBehaviour
{
    public CameraEvent curCameraEvent { get; private set; }
    public readonly List<Renderer> renderers = new List<Renderer>();

    public static RenderOcclusionShowEffect Get(GameObject obj)
    {
        var effect = obj.GetComponent<RenderOcclusionShowEffect>();
        return effect != null ? effect : obj.AddComponent<RenderOcclusionShowEffect>();
    }

    public void SetRenderState(Camera camera, CameraEvent cameraEvent, int pass)
    {
        curCameraEvent = cameraEvent;
        RefreshRenderCmd();
    }

    public void RefreshRenderCmd()
    {
        renderers.Clear();
        renderers.AddRange(GetComponentsInChildren<Renderer>());
    }
}
