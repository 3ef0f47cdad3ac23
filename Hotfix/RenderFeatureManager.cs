/*
 * Lazily looks up two render features by the name of their ERenderFeature value: the scene depth
 * feature from the camera pipeline and the UI depth feature from the UI pipeline. Each one is
 * cached after the first non-null lookup. OnDestroy clears both caches so the next access looks
 * them up again.
 */
using Life.UICommon;
/// <summary>
/// RenderFeatureManager
/// </summary>
public class RenderFeatureManager : Manager<RenderFeatureManager>
{
    private RenderFeature mSceneDepthFeature;
    private RenderFeature mUIDepthFeature;

    public RenderFeature SceneDepthFeature
    {
        get
        {
            // A null lookup result is not cached, so the lookup is retried on the next access.
            if (mSceneDepthFeature == null)
            {
                mSceneDepthFeature = CameraManager.instance.SceneRenderFeaturePipeline.GetRenderFeature(ERenderFeature.SceneDepthFeature.ToString());
            }
            return mSceneDepthFeature;
        }
    }
    public RenderFeature UIDepthFeature
    {
        get
        {
            if (mUIDepthFeature == null)
            {
                mUIDepthFeature = UIManager.UIRenderFeaturePipeline.GetRenderFeature(ERenderFeature.UIDepthFeature.ToString());
            }
            return mUIDepthFeature;
        }
    }


    protected override void OnDisConnect()
    {
        return;
    }

    protected override void OnDestroy()
    {
        mSceneDepthFeature = null;
        mUIDepthFeature = null;
    }
}
