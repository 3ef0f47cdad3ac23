/*
 * Abstract base for a camera draw request holding a material, submesh and shader pass. Destroy
 * resets these fields once and then hands off to the subclass's OnDestroy.
 */
using UnityEngine.Rendering;
using UnityEngine.Experimental.Rendering;
using UnityEngine.Profiling;

public abstract class CameraDrawRequestBase
{
    /// <summary>
    /// Static, so one value is shared by every subclass.
    /// </summary>
    protected static int spawnid = 0;
    public UnityEngine.Material material;
    public int instanceId { get; protected set; }
    public int submeshIndex;
    public int shaderPassIndex;
    protected bool isDestroy = false;

    internal void Destroy()
    {
        // Repeated calls return here, so OnDestroy runs at most once per instance.
        if (isDestroy)
        {
            return;
        }
        isDestroy = true;
        material = null;
        submeshIndex = 0;
        shaderPassIndex = 0;
        OnDestroy();
    }

    protected abstract void OnDestroy();
}
