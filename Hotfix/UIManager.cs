using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Owns the UI root (camera, root canvas, one canvas per EUILayer) and the one instance of each
/// panel and child panel type; converts between screen, UI and world positions.
/// </summary>
public static class UIManager
{
    /// <summary>
    /// The design resolution; the root canvas scales to fit the screen with the whole design area
    /// shown.
    /// </summary>
    public static readonly Vector2 ReferenceResolution = new Vector2(1920, 1080);
    private const int LayerOrderStep = 1000;

    private static readonly Dictionary<Type, UIPanel> panels = new Dictionary<Type, UIPanel>();
    private static readonly Dictionary<Type, UIBase> childPanels = new Dictionary<Type, UIBase>();
    private static int screenWidth;
    private static int screenHeight;

    public static GameObject UIRoot { get; private set; }
    public static Canvas RootCanvas { get; private set; }
    public static Camera UICamera { get; private set; }
    public static RenderFeaturePipeline UIRenderFeaturePipeline { get; private set; }
    public static float CanvasWidth { get; private set; }
    public static float CanvasHeight { get; private set; }
    /// <summary>
    /// Canvas units per screen pixel.
    /// </summary>
    public static float CanvasRateWithScreen { get; private set; } = 1f;
    public static event Action OnUIResolutionChanged;

    /// <summary>
    /// Builds the UI root: the UI camera, the root canvas, the event system and a canvas per layer,
    /// each layer sorted above the one before it.
    /// </summary>
    public static void Init()
    {
        if (UIRoot != null)
        {
            return;
        }
        UIRoot = new GameObject("UIRoot");
        UnityEngine.Object.DontDestroyOnLoad(UIRoot);

        GameObject cameraObj = new GameObject("UICamera");
        cameraObj.transform.SetParent(UIRoot.transform);
        UICamera = cameraObj.AddComponent<Camera>();
        UICamera.orthographic = true;
        UICamera.clearFlags = CameraClearFlags.Depth;
        UIRenderFeaturePipeline = cameraObj.AddComponent<RenderFeaturePipeline>();

        GameObject canvasObj = new GameObject("Canvas", typeof(RectTransform));
        canvasObj.transform.SetParent(UIRoot.transform);
        RootCanvas = canvasObj.AddComponent<Canvas>();
        RootCanvas.renderMode = RenderMode.ScreenSpaceCamera;
        RootCanvas.worldCamera = UICamera;
        canvasObj.AddComponent<GraphicRaycaster>();

        if (EventSystem.current == null)
        {
            GameObject eventObj = new GameObject("EventSystem");
            eventObj.transform.SetParent(UIRoot.transform);
            eventObj.AddComponent<EventSystem>();
            eventObj.AddComponent<StandaloneInputModule>();
        }

        string[] layerNames = { "Invalid", "Lowest", "Root", "Bottom", "Normal", "Popup", "Top" };
        foreach (string layerName in layerNames)
        {
            EUILayer layer = (EUILayer)Enum.Parse(typeof(EUILayer), layerName);
            GameObject layerObj = new GameObject(layerName, typeof(RectTransform));
            RectTransform rect = layerObj.transform as RectTransform;
            rect.SetParent(canvasObj.transform, false);
            rect.anchorMin = Vector2.zero;
            rect.anchorMax = Vector2.one;
            rect.offsetMin = Vector2.zero;
            rect.offsetMax = Vector2.zero;
            Canvas canvas = layerObj.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = ((int)layer + 2) * LayerOrderStep;
            UIBaseConfiger.CreateLayer(canvas, layer);
        }
        CheckResolution();
    }

    /// <summary>
    /// Recomputes the canvas size when the screen size changed, then raises OnUIResolutionChanged.
    /// Runs on every update beat.
    /// </summary>
    public static void CheckResolution()
    {
        if (Screen.width == screenWidth && Screen.height == screenHeight)
        {
            return;
        }
        screenWidth = Screen.width;
        screenHeight = Screen.height;
        if (screenWidth <= 0 || screenHeight <= 0)
        {
            return;
        }
        float scale = Mathf.Min(screenWidth / ReferenceResolution.x, screenHeight / ReferenceResolution.y);
        CanvasRateWithScreen = 1f / scale;
        CanvasWidth = screenWidth * CanvasRateWithScreen;
        CanvasHeight = screenHeight * CanvasRateWithScreen;
        if (RootCanvas != null)
        {
            (RootCanvas.transform as RectTransform).sizeDelta = new Vector2(CanvasWidth, CanvasHeight);
        }
        OnUIResolutionChanged?.Invoke();
    }

    /// <summary>
    /// The panel of type T, made on first use; open it with Open().
    /// </summary>
    public static T GetUIPanel<T>() where T : UIPanel, new()
    {
        if (!panels.TryGetValue(typeof(T), out UIPanel panel))
        {
            panel = new T();
            panels.Add(typeof(T), panel);
        }
        return (T)panel;
    }

    /// <summary>
    /// The child panel of type T, made on first use; it opens under the parent given to Open.
    /// </summary>
    public static T GetChildPanel<T>() where T : UIBase, new()
    {
        if (!childPanels.TryGetValue(typeof(T), out UIBase child))
        {
            child = new T();
            childPanels.Add(typeof(T), child);
        }
        return (T)child;
    }

    /// <summary>
    /// The child panel of type T while it is open, else null.
    /// </summary>
    public static T FindChildPanelByType<T>() where T : UIBase
    {
        if (childPanels.TryGetValue(typeof(T), out UIBase child) && child.alived)
        {
            return (T)child;
        }
        return null;
    }

    public static bool IsPanleOpen<T>() where T : UIPanel
    {
        return panels.TryGetValue(typeof(T), out UIPanel panel) && panel.alived;
    }

    /// <summary>
    /// Whether the pointer is over a UI element.
    /// </summary>
    public static bool IsClickUI()
    {
        return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
    }

    /// <summary>
    /// The screen position of a UI object.
    /// </summary>
    public static Vector2 UIObjectToScreenPos(Transform trans)
    {
        return toScreen(trans.position);
    }

    /// <summary>
    /// The position in the root canvas (origin at its centre) of a screen position.
    /// </summary>
    public static Vector2 ScreenToUIPostion(Vector2 screenPos)
    {
        return new Vector2((screenPos.x - screenWidth * 0.5f) * CanvasRateWithScreen, (screenPos.y - screenHeight * 0.5f) * CanvasRateWithScreen);
    }

    /// <summary>
    /// The position in the root canvas of a point in the scene seen by the main camera.
    /// </summary>
    public static Vector2 WorldToUIPostion(Vector3 worldPos)
    {
        Camera camera = Camera.main;
        return ScreenToUIPostion(camera != null ? (Vector2)camera.WorldToScreenPoint(worldPos) : (Vector2)worldPos);
    }

    /// <summary>
    /// At the end of the frame, copies the screen area under rect into a new texture and hands it on.
    /// </summary>
    public static void CaptureScreenTexture(Action<Texture2D> callBack, RectTransform rect)
    {
        GameManagerHotfix.instance.StartCoroutine(capture(callBack, rect));
    }

    private static IEnumerator capture(Action<Texture2D> callBack, RectTransform rect)
    {
        yield return new WaitForEndOfFrame();
        Vector3[] corners = new Vector3[4];
        rect.GetWorldCorners(corners);
        Vector2 min = toScreen(corners[0]);
        Vector2 max = toScreen(corners[2]);
        int width = Mathf.Max(1, Mathf.RoundToInt(max.x - min.x));
        int height = Mathf.Max(1, Mathf.RoundToInt(max.y - min.y));
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(min.x, min.y, width, height), 0, 0);
        texture.Apply();
        callBack?.Invoke(texture);
    }

    private static Vector2 toScreen(Vector3 worldPos)
    {
        Vector3 local = RootCanvas.transform.InverseTransformPoint(worldPos);
        return new Vector2(local.x / CanvasRateWithScreen + screenWidth * 0.5f, local.y / CanvasRateWithScreen + screenHeight * 0.5f);
    }
}
