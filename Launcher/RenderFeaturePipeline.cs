/*
 * Camera component that owns an ordered list of RenderFeature entries. It hands each entry the
 * camera in Awake, lets each rebuild its command buffer in LateUpdate, and destroys them all in
 * OnDestroy. Features are found, added and removed by name, and names are kept unique on add.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class RenderFeaturePipeline : MonoBehaviour
{
    [SerializeField]
    List<RenderFeature> renderFeatures = new List<RenderFeature>();
    Camera camera;

    void Awake()
    {
        camera = gameObject.GetComponent<Camera>();
        for(int i = 0, count = renderFeatures.Count; i < count; ++i)
        {
            renderFeatures[i].OnEnterPipeline(camera);
        }
    }

    void LateUpdate()
    {
        // Running in LateUpdate lets requests made during Update be recorded in the same frame.
        for(int i = 0, count = renderFeatures.Count; i < count; ++i)
        {
            renderFeatures[i].OnLateUpdate();
        }
    }

    /// <summary>
    /// Linear search that returns the first feature with that name, or null if there is none.
    /// </summary>
    public RenderFeature GetRenderFeature(string featureName)
    {
        for (int i = 0, count = renderFeatures.Count; i < count; ++i)
        {
            if (renderFeatures[i].Name == featureName)
                return renderFeatures[i];
        }
        return null;
    }

    /// <summary>
    /// 添加Feature
    /// </summary>
    /// <param name="feature">要添加的Feature</param>
    public void AddRenderFeature(RenderFeature feature)
    {
        // A duplicate name is logged, and the feature is neither added nor given the camera.
        var name = feature.Name;
        for (int i = 0, count = renderFeatures.Count; i < count; ++i)
        {
            if (renderFeatures[i].Name == name)
            {
                Debug.LogError(gameObject.name + "的RenderPipeline存在同名RenderFeature:" + name + "，添加失败");
                return;
            }
        }
        renderFeatures.Add(feature);
        feature.OnEnterPipeline(camera);
    }

    public void RemoveRenderFeature(string featureName)
    {
        RenderFeature renderFeature = null;
        for (int i = 0, count = renderFeatures.Count; i < count; ++i)
        {
            renderFeature = renderFeatures[i];
            if (renderFeature.Name == featureName)
            {
                // Only the first match is affected; it leaves the list before it is destroyed.
                renderFeatures.RemoveAt(i);
                renderFeature.Destroy();
                return;
            }
        }
    }

    void OnDestroy()
    {
        for (int i = 0, count = renderFeatures.Count; i < count; ++i)
        {
            renderFeatures[i].Destroy();
        }
        renderFeatures = null;
    }
}
