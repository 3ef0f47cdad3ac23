/*
 * Full-screen transition panel on the tips layer: a background that screen-transition events show
 * or hide, plus transition effects cached one per type. Each effect is built on first use against
 * this panel's RectTransform. Static helpers render the main camera into textures held in static
 * properties, rebuilding them when the camera or screen size changes. Each Generate call must run
 * before a camera render so that the render target and destination textures exist at the right
 * size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using LuaFramework;

public class ScreenTransitionPanel : UIPanel, IUIGeneral
{
    /// <summary>
    /// Placed on the tips layer, and panel audio is switched off.
    /// </summary>
    public ScreenTransitionPanel() : base(EUILayer.PanelTips)
    {
        IsPlayPanelAudioEffect = false;
    }

    public const string RESPATH = "assets/res/prefabs/ui/panels/screentransitionpanel.prefab";

    public ReferenceCollector collector;
    public GameObject m_Obj_Bg;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Obj_Bg = objs[0] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Bg = null;
    }

    protected override void OnShow()
    {
        m_Obj_Bg.SetActive(true);
        // The subscription handle is passed to TrustEventHandle.
        TrustEventHandle(SingletonExt<EventCenter>.Instance.ScreenTransiton.Add(OnEvent));
    }

    protected override void OnDestroy()
    {

    }

    /// <summary>
    /// SCREEN_TYPE values other than SHOW and HIDE are ignored.
    /// </summary>
    private void OnEvent(SCREEN_TYPE type)
    {
        switch (type)
        {
            case SCREEN_TYPE.SHOW:
                m_Obj_Bg.SetActive(true);
                break;
            case SCREEN_TYPE.HIDE:
                m_Obj_Bg.SetActive(false);
                break;
        }
    }

    private Dictionary<System.Type, TransitionEffectBase> m_TransitionEffectDic = new Dictionary<System.Type, TransitionEffectBase>();

    /// <summary>
    /// Hides the background together with every cached effect container, and OnCustomCancelRepel
    /// shows them all again.
    /// </summary>
    protected override void OnCustomRepel()
    {
        m_Obj_Bg.SetActive(false);

        foreach (TransitionEffectBase t in m_TransitionEffectDic.Values)
            t.container.gameObject.SetActive(false);
    }

    protected override void OnCustomCancelRepel()
    {
        m_Obj_Bg.SetActive(true);

        foreach (TransitionEffectBase t in m_TransitionEffectDic.Values)
            t.container.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reuses the cached effect for T or creates one from the collector's RectTransform, so
    /// InitGeneralObjects must have run; the coroutine then waits until the effect's own
    /// DoTransition finishes.
    /// </summary>
    public IEnumerator DoTransition<T>(TransitionDirection direction = TransitionDirection.In, UnityAction complete = null) where T : TransitionEffectBase, new()
    {
        System.Type type = typeof(T);

        TransitionEffectBase effectBase = null;

        m_TransitionEffectDic.TryGetValue(type, out effectBase);

        if (effectBase == null)
        {
            effectBase = new T();
            effectBase.Init(this.collector.GetComponent<RectTransform>());
            m_TransitionEffectDic[type] = effectBase;
        }

        if (effectBase != null)
        {
            yield return effectBase.DoTransition(direction, null, complete);
        }
    }

    /// <summary>
    /// Zero means no capture texture has been created yet, and both capture textures share this one
    /// field.
    /// </summary>
    public static Vector2Int s_LastCameraSize = Vector2Int.zero;

    /// <summary>
    /// Zero means the render texture has not been created yet.
    /// </summary>
    public static Vector2Int s_LastScreenSize = Vector2Int.zero;

    public static RenderTexture captureRenderTexture
    {
        get;
        private set;
    }

    public static Texture2D captureTexture
    {
        get;
        private set;
    }

    public static Texture2D captureTextureWhite
    {
        get;
        private set;
    }

    /// <summary>
    /// Fills captureTextureWhite after the frame ends by rendering the main camera into
    /// captureRenderTexture.
    /// </summary>
    public static IEnumerator DrawCaptureTextureEffectless()
    {
        Camera renderCamera = CameraManager.instance.MainCamera;
        GenerateCaptureTextureWhite(renderCamera);
        GenerateRenderTexture();

        yield return new WaitForEndOfFrame();
        renderCamera.targetTexture = captureRenderTexture;
        RenderTexture.active = captureRenderTexture;
        renderCamera.Render();

        // ReadPixels reads from RenderTexture.active, starting at the camera viewport's x; a
        // 1640-wide viewport at x 140 on a 1920-wide screen reads columns 140 to 1779.
        captureTextureWhite.ReadPixels(new Rect(renderCamera.pixelRect.x, 0, captureTextureWhite.width, captureTextureWhite.height), 0, 0, false);
        captureTextureWhite.Apply();

        // Returns the camera to rendering on screen and clears the active target.
        renderCamera.targetTexture = null;
        RenderTexture.active = null;
    }

    //即时截屏，协程会漏一些渲染
    public static void DrawCaptureTextureEffectImmedia()
    {
        Camera renderCamera = CameraManager.instance.MainCamera;
        GenerateCaptureTextureWhite(renderCamera);
        GenerateRenderTexture();

        renderCamera.targetTexture = captureRenderTexture;
        RenderTexture.active = captureRenderTexture;
        renderCamera.Render();

        captureTextureWhite.ReadPixels(new Rect(renderCamera.pixelRect.x, 0, captureTextureWhite.width, captureTextureWhite.height), 0, 0, false);
        captureTextureWhite.Apply();

        renderCamera.targetTexture = null;
        RenderTexture.active = null;
    }

    /// <summary>
    /// Same steps as DrawCaptureTextureEffectless, but fills captureTexture.
    /// </summary>
    public static IEnumerator DrawCaptureTexture()
    {
        Camera renderCamera = CameraManager.instance.MainCamera;
        GenerateCaptureTexture(renderCamera);
        GenerateRenderTexture();

        yield return new WaitForEndOfFrame();
        renderCamera.targetTexture = captureRenderTexture;
        RenderTexture.active = captureRenderTexture;
        renderCamera.Render();

        captureTexture.ReadPixels(new Rect(renderCamera.pixelRect.x, 0, captureTexture.width, captureTexture.height), 0, 0, false);
        captureTexture.Apply();

        renderCamera.targetTexture = null;
        RenderTexture.active = null;
    }

    /// <summary>
    /// Builds a new RGBA32 texture on each call, copies validRect into it at 0,0, and hands it to
    /// the caller to own.
    /// </summary>
    public static Texture2D CaptureScreenTexture(Rect validRect)
    {
        Camera renderCamera = CameraManager.instance.MainCamera;
        GenerateRenderTexture();

        renderCamera.targetTexture = captureRenderTexture;
        RenderTexture.active = captureRenderTexture;
        renderCamera.Render();

        Texture2D texture = new Texture2D((int)validRect.width, (int)validRect.height, TextureFormat.RGBA32, false);
        texture.ReadPixels(validRect, 0, 0);
        texture.Apply();

        renderCamera.targetTexture = null;
        RenderTexture.active = null;

        return texture;
    }

    static void GenerateCaptureTexture(Camera renderCamera)
    {
        // Each capture texture is compared against its own size, so a resize seen by one does
        // not hide it from the other.
        Vector2Int cameraSize = new Vector2Int(renderCamera.pixelWidth, renderCamera.pixelHeight);
        // For example, a 1920x1080 texture with a camera now at 1280x720 is destroyed here and
        // recreated at the new size below.
        if (s_LastCameraSize != Vector2Int.zero && captureTexture != null && (captureTexture.width != cameraSize.x || captureTexture.height != cameraSize.y))
        {//截图大小发生变化
            GameObject.Destroy(captureTexture);
            captureTexture = null;
            Resources.UnloadUnusedAssets();
        }

        if (captureTexture == null)
        {
            captureTexture = new Texture2D(cameraSize.x, cameraSize.y, TextureFormat.RGB24, false);
            captureTexture.wrapMode = TextureWrapMode.Clamp;
            captureTexture.name = "CaptureTexture";
            s_LastCameraSize = cameraSize;
        }
    }

    static void GenerateCaptureTextureWhite(Camera renderCamera)
    {
        Vector2Int cameraSize = new Vector2Int(renderCamera.pixelWidth, renderCamera.pixelHeight);
        if (s_LastCameraSize != Vector2Int.zero && captureTextureWhite != null && (captureTextureWhite.width != cameraSize.x || captureTextureWhite.height != cameraSize.y))
        {//截图大小发生变化
            GameObject.Destroy(captureTextureWhite);
            captureTextureWhite = null;
            Resources.UnloadUnusedAssets();
        }

        if (captureTextureWhite == null)
        {
            captureTextureWhite = new Texture2D(cameraSize.x, cameraSize.y, TextureFormat.RGB24, false);
            captureTextureWhite.wrapMode = TextureWrapMode.Clamp;
            captureTextureWhite.name = "CaptureTextureWhite";
            s_LastCameraSize = cameraSize;
        }
    }

    /// <summary>
    /// Sized from Screen rather than the camera, so a camera viewport smaller than the screen still
    /// fits inside it; depth 0 means no depth buffer.
    /// </summary>
    static void GenerateRenderTexture()
    {
        int screenWidth = Screen.width;
        int screenHeight = Screen.height;

        if (s_LastScreenSize != Vector2Int.zero)
        {
            if (s_LastScreenSize.x != screenWidth || s_LastScreenSize.y != screenHeight)
            {//黑边不匹配了，重建一份
                if (captureRenderTexture != null)
                {
                    GameObject.Destroy(captureRenderTexture);
                    captureRenderTexture = null;
                    Resources.UnloadUnusedAssets();
                }
            }
        }

        if (captureRenderTexture == null)
        {
            // Sized to the full screen, and the size is recorded so a later call can detect a
            // change.
            captureRenderTexture = new RenderTexture(screenWidth, screenHeight, 0);
            captureRenderTexture.wrapMode = TextureWrapMode.Clamp;
            s_LastScreenSize = new Vector2Int(screenWidth, screenHeight);
        }
    }
}
