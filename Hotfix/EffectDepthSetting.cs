/*
 * Switches effect renderers' materials to UI or scene depth testing and sets how each one is
 * forced to sort against depth. A serialized array pairs each renderer with a sort type.
 * UpdateDepth walks that array, and updateRenderDepth sets one keyword per mode and two integer
 * shader properties per sort type on each supporting material. Nothing is cached, so each call
 * reads the renderer's materials again.
 */
using System;
using UnityEngine;

[Serializable]
class EffectDepthElement
{
    public Renderer render;
    public EArtEffectSortType sortType;
}

public class EffectDepthSetting : MonoBehaviour
{
    /// <summary>
    /// Property IDs are looked up once for the class instead of on every SetInt call.
    /// </summary>
    private static readonly int ForceSortPropertyId = Shader.PropertyToID("CustomDepthForceSort");
    private static readonly int ForceSortEnabledPropertyId = Shader.PropertyToID("CustomDepthForceSortEnabled");

    [SerializeField]
    private EffectDepthElement[] depthElements;

    /// <summary>
    /// Applies the depth mode to every configured renderer. Null entries are skipped.
    /// </summary>
    public void UpdateDepth(ERenderMode renderMode)
    {
        if (depthElements == null || depthElements.Length == 0)
        {
            return;
        }

        for (int i = 0, elementLen = depthElements.Length; i < elementLen; i++)
        {
            updateRenderDepth(depthElements[i], renderMode);
        }
    }


    private void updateRenderDepth(EffectDepthElement element, ERenderMode renderMode)
    {
        if (element == null || element.render == null)
        {
            return;
        }

        // Renderer.materials gives per-renderer material instances, so these changes do not touch
        // the shared assets.
        var materials = element.render.materials;

        for (int j = 0, matLen = materials.Length; j < matLen; j++)
        {
            var mat = materials[j];

            // Only materials that declare _CustomDepthTestSupport are changed. Keywords are
            // enabled here but never disabled.
            if (mat.HasFloat("_CustomDepthTestSupport"))
            {
                // A mode other than UI or Scene adds no keyword, but the sort properties below are
                // still applied.
                if (renderMode == ERenderMode.UI)
                {
                    mat.EnableKeyword("UI_DEPTH_TEST");
                }
                else if (renderMode == ERenderMode.Scene)
                {
                    mat.EnableKeyword("DEPTH_TEXTURE_TEST");
                }

                // Back and Front both turn forced sorting on and differ only in writing 0 or 1.
                if (element.sortType == EArtEffectSortType.Back)
                {
                    mat.SetInt(ForceSortPropertyId, 0);
                    mat.SetInt(ForceSortEnabledPropertyId, 1);
                }
                else if (element.sortType == EArtEffectSortType.Front)
                {
                    mat.SetInt(ForceSortPropertyId, 1);
                    mat.SetInt(ForceSortEnabledPropertyId, 1);
                }
                else if (element.sortType == EArtEffectSortType.ZDepth)
                {
                    // ZDepth only clears the enable flag and leaves the last force-sort value as
                    // it was. Any other sort type leaves both properties unchanged.
                    mat.SetInt(ForceSortEnabledPropertyId, 0);
                }
            }
        }
    }
}
