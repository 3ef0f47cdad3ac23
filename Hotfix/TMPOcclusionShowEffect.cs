using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Draws a text that others hide again, on a camera at a camera event: SetRenderState picks the
/// camera, event and pass, and whether the texts below it are drawn too; RefreshRenderCmd gathers
/// the texts that the draw covers.
/// </summary>
public class TMPOcclusionShowEffect : MonoBehaviour
{
    public bool includeChildren { get; private set; }
    public readonly List<TMPro.TMP_Text> texts = new List<TMPro.TMP_Text>();

    public static TMPOcclusionShowEffect Get(GameObject obj)
    {
        var effect = obj.GetComponent<TMPOcclusionShowEffect>();
        return effect != null ? effect : obj.AddComponent<TMPOcclusionShowEffect>();
    }

    public void SetRenderState(Camera camera, CameraEvent cameraEvent, int pass, bool includeChildren)
    {
        this.includeChildren = includeChildren;
        RefreshRenderCmd();
    }

    public void RefreshRenderCmd()
    {
        texts.Clear();
        if (includeChildren)
        {
            texts.AddRange(GetComponentsInChildren<TMPro.TMP_Text>());
        }
        else
        {
            var text = GetComponent<TMPro.TMP_Text>();
            if (text != null)
            {
                texts.Add(text);
            }
        }
    }
}
