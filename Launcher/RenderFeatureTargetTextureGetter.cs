/*
 * Shows the target texture of the render feature named renderFeatureName in featurePipeline on the
 * RawImage this component requires.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RawImage))]
public class RenderFeatureTargetTextureGetter : MonoBehaviour
{
    public RenderFeaturePipeline featurePipeline;
    /// <summary>
    /// The attribute ties getRenderTexture to this field as a toggle.
    /// </summary>
    [ButtonMethod("getRenderTexture", "获取RenderTexture", EButtonMethodStyle.Toggle)]
    public string renderFeatureName;

    private RawImage rawImg;

    private void Awake()
    {
        rawImg = gameObject.GetComponent<RawImage>();
    }

    private void getRenderTexture()
    {
        rawImg.texture = featurePipeline.GetRenderFeature(renderFeatureName).targetTexture;
    }
}
