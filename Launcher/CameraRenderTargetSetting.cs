/*
 * Renders a camera into a temporary two-channel 16-bit float texture and publishes that texture as
 * a global shader property under a configured name. Awake creates and binds the texture and
 * optionally forces a replacement shader; OnDisable clears the texture; OnDestroy releases it and
 * unbinds the global. SetClearColorAlpha changes the camera background alpha, which the next clear
 * uses.
 */
using UnityEngine;
using UnityEngine.Rendering;

[RequireComponent(typeof(Camera))]
public class CameraRenderTargetSetting : MonoBehaviour
{
    [SerializeField]
    string targetTextureName;

    [SerializeField]
    Vector2Int targetTextureSize;

    // camera渲染模式绑定
    [SerializeField]
    Shader replaceShader;

    [SerializeField]
    ERenderType replaceShaderRenderType;

    Camera camera;

    RenderTexture targetRT;
    int texturePropertyID;

    CommandBuffer cmdBuffer;

    void Awake()
    {
        camera = gameObject.GetComponent<Camera>();

        // Depth buffer bits are 0, so the texture has no depth buffer of its own.
        targetRT = RenderTexture.GetTemporary(targetTextureSize.x, targetTextureSize.y, 0, UnityEngine.Experimental.Rendering.GraphicsFormat.R16G16_SFloat);
        camera.targetTexture = targetRT;

        if (replaceShader != null)
        {
            // A null replacement tag replaces the shader of every rendered object.
            camera.SetReplacementShader(replaceShader, null);
        }
        texturePropertyID = Shader.PropertyToID(targetTextureName);
        // Shaders read the camera output through this global name; OnDestroy sets it back to null.
        Shader.SetGlobalTexture(texturePropertyID, targetRT);
    }

    private void OnDisable()
    {
        ClearRenderTarget();
    }

    public void ClearRenderTarget()
    {
        if (targetRT != null)
        {
            // The command buffer is created once and bound to targetRT, then reused on later
            // calls.
            if (cmdBuffer == null)
            {
                cmdBuffer = new CommandBuffer();
                cmdBuffer.SetRenderTarget(targetRT);
            }
            // Clears depth and color to the camera's current background color and runs
            // immediately, outside the camera's render.
            cmdBuffer.ClearRenderTarget(true, true, camera.backgroundColor);
            Graphics.ExecuteCommandBuffer(cmdBuffer);
        }
    }

    public void SetClearColorAlpha(float alpha)
    {
        // Clamps into [0, 1]: -0.2 becomes 0 and 1.5 becomes 1.
        if (alpha < 0.0f)
        {
            alpha = 0;
        }
        else if (alpha > 1.0f)
        {
            alpha = 1.0f;
        }

        Color clearColor = camera.backgroundColor;
        clearColor.a = alpha;
        camera.backgroundColor = clearColor;
    }

    void OnDestroy()
    {
        if (targetRT != null)
        {
            // The texture came from GetTemporary, so it is returned to the pool rather than
            // destroyed.
            RenderTexture.ReleaseTemporary(targetRT);
            targetRT = null;
            Shader.SetGlobalTexture(texturePropertyID, null);
        }
        if (cmdBuffer != null)
        {
            cmdBuffer.Dispose();
            cmdBuffer = null;
        }
        replaceShader = null;
        camera = null;
    }
}
