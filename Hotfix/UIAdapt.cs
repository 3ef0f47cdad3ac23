/*
 * Resizes UI nodes to fit the screen. One RectTransform is stretched to its parent and inset by
 * the notch sizes for the current orientation. A full-screen background is scaled to cover the
 * canvas while keeping its authored aspect ratio. Awake captures the background's authored size,
 * applies both adjustments and subscribes to the notch and resolution events that rerun them;
 * OnDestroy unsubscribes.
 */
using UnityEngine;

/// <summary>
/// UI界面适配组件
/// 1.处理刘海屏异形屏适配
/// 2.处理全屏背景适配
/// </summary>
public class UIAdapt : MonoBehaviour
{
    /// <summary>
    /// 适配刘海屏
    /// </summary>
    [SerializeField]
    private bool isAdaptNotch = true;
    /// <summary>
    /// 刘海屏适配节点
    /// </summary>
    [SerializeField]
    private RectTransform adaptNotchRectTransform;

    public bool IsAdaptNotch => isAdaptNotch;

    /// <summary>
    /// 是否是全屏界面
    /// </summary>
    [SerializeField]
    private bool isFullScreen;

    public bool IsFullScreen => isFullScreen;

    /// <summary>
    /// 全屏背景适配
    /// </summary>
    [SerializeField]
    private RectTransform fullScreenBackground;

    [SerializeField]
    private float fullScreenBackgroundWidth;

    [SerializeField]
    private float fullScreenBackgroundHeight;

    private void Awake()
    {
        // Forcing full-stretch anchors and zero offsets first means the insets from adaptNotch are
        // measured from the parent's edges, however the node was authored.
        if (isAdaptNotch && adaptNotchRectTransform != null)
        {
            adaptNotchRectTransform.anchorMin = Vector2.zero;
            adaptNotchRectTransform.anchorMax = Vector2.one;
            adaptNotchRectTransform.pivot = new Vector2(0.5f,0.5f);
            adaptNotchRectTransform.offsetMin = Vector2.zero;
            adaptNotchRectTransform.offsetMax = Vector2.zero;
            adaptNotchRectTransform.localScale = Vector3.one;
            adaptNotchRectTransform.localRotation = Quaternion.identity;
        }
        if (fullScreenBackground != null)
        {
            // The authored size is read once here, so later adaptBackground calls scale from it
            // and not from the already resized rect.
            fullScreenBackgroundWidth = fullScreenBackground.sizeDelta.x;
            fullScreenBackgroundHeight = fullScreenBackground.sizeDelta.y;
        }

        adaptNotch();
        adaptBackground();
        AppManager.OnNotchAreaChanged += adaptNotch;
        UIManager.OnUIResolutionChanged += refreshAdapt;
    }

    private void refreshAdapt()
    {
        adaptNotch();
        adaptBackground();
    }
    
    private void adaptNotch()
    {
        if (!isAdaptNotch || adaptNotchRectTransform == null)
        {
            return;
        }
        
        // CanvasRateWithScreen converts the notch sizes into canvas units.
        var topNotch = 0 + AppManager.TopNotchSize * UIManager.CanvasRateWithScreen;
        var bottomNotch = 0 + AppManager.BottomNotchSize * UIManager.CanvasRateWithScreen;
        var orientaion = AppManager.CurOrientation;
        // Any other orientation matches no case and leaves the offsets unchanged.
        switch (orientaion)
        {
            case ScreenOrientation.LandscapeLeft://屏幕朝左
                // In LandscapeLeft the top notch lies on the left edge, so it insets offsetMin.x;
                // offsetMax is negated because a positive value would extend past the right edge.
                adaptNotchRectTransform.offsetMin = new Vector2(topNotch, 0);
                adaptNotchRectTransform.offsetMax = new Vector2(-bottomNotch, 0);
                break;
            case ScreenOrientation.LandscapeRight:
                adaptNotchRectTransform.offsetMin = new Vector2(bottomNotch, 0);
                adaptNotchRectTransform.offsetMax = new Vector2(-topNotch, 0);
                break;
            case ScreenOrientation.Portrait://竖屏 头朝上，刘海在顶部
                adaptNotchRectTransform.offsetMin = new Vector2(0, bottomNotch);
                adaptNotchRectTransform.offsetMax = new Vector2(0, -topNotch);
                break;
            case ScreenOrientation.PortraitUpsideDown://竖屏 头朝下 刘海在底部
                adaptNotchRectTransform.offsetMin = new Vector2(0, topNotch);
                adaptNotchRectTransform.offsetMax = new Vector2(0, -bottomNotch);
                break;
        }
    }

    private void adaptBackground()
    {
        if (!isFullScreen || fullScreenBackground == null)
        {
            return;
        }
        float width = UIManager.CanvasWidth;
        float height = UIManager.CanvasHeight;
        // A canvas no larger than the authored size in both axes keeps the authored size.
        if (width <= fullScreenBackgroundWidth && height <= fullScreenBackgroundHeight)
        {
            fullScreenBackground.sizeDelta = new Vector2(fullScreenBackgroundWidth,fullScreenBackgroundHeight);
            return;
        }

        float finalWidth, finalHeight;
        var rate = fullScreenBackgroundWidth / fullScreenBackgroundHeight;
        // A canvas wider than the image's aspect matches width and grows height: a 1000x500 image
        // on a 2400x1000 canvas gives 2.4 > 2, so the size becomes 2400x1200; otherwise height
        // matches and width follows from the ratio.
        if (width / height > rate)//按宽度适配
        {
            finalWidth = width;
            finalHeight = width * fullScreenBackgroundHeight / fullScreenBackgroundWidth;
        }
        else//按高度适配
        {
            finalHeight = height;
            finalWidth = height * rate;
        }
        
        fullScreenBackground.sizeDelta = new Vector2(finalWidth,finalHeight);
    }

    private void OnDestroy()
    {
        adaptNotchRectTransform = null;
        fullScreenBackground = null;
        // Unsubscribing from the static events stops them from calling into this destroyed
        // component.
        AppManager.OnNotchAreaChanged -= adaptNotch;
        UIManager.OnUIResolutionChanged -= refreshAdapt;
    }
}
