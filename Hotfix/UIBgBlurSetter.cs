/*
 * Holds a temporary render texture, the screen size reduced by a power of two, shown through a
 * RawImage as a panel background. It also reports whether that panel is in a state where the
 * background should be drawn.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 动态模糊背景控制器
/// </summary>
public class UIBgBlurSetter
{
    /// <summary>
    /// 必要的界面
    /// </summary>
    public UIPanel requirePanel { get; private set; }

    /// <summary>
    /// 背景图片
    /// </summary>
    public RawImage bgRawImage { get; private set; }
    
    /// <summary>
    /// 渲染贴图
    /// </summary>
    public RenderTexture renderTexture { get; private set; }
    

    public UIBgBlurSetter(UIPanel requirePanel, RawImage bgRawImg, int downSample)
    {
        this.requirePanel = requirePanel;
        this.bgRawImage = bgRawImg;
        // downSample is a bit shift: 2 on a 1920x1080 screen gives 480x270.
        int width = AppManager.ScreenWidth >> downSample;
        int height = AppManager.ScreenHeight >> downSample;
        renderTexture = RenderTexture.GetTemporary(width, height);
        bgRawImg.texture = renderTexture;
    }

    public bool isValid()
    {
        // Valid only while the panel exists, is idle, is not hidden and is active.
        return requirePanel != null && requirePanel.eUIState == EUIState.idle 
                && !requirePanel.isHided && requirePanel.active;
    }

    public void Destroy()
    {
        requirePanel = null;
        // The texture came from GetTemporary, so it goes back to the pool instead of being
        // destroyed.
        RenderTexture.ReleaseTemporary(renderTexture);
        renderTexture = null;
        bgRawImage.texture = null;
        bgRawImage = null;
    }
}
