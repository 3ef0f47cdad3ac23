using MoliAssembly;
using UnityEngine;

/// <summary>
/// The hotfix side's start: Launcher.startGame calls Start once this assembly is loaded. It
/// installs the UI loaders, builds the UI root and layers, creates the game manager and hooks the
/// hotfix side's beats to MoliEntry's frame calls, then opens the first screen.
/// </summary>
public static class HotfixEntry
{
    private static bool started;

    public static void Start()
    {
        Debug.Log("HotfixEntry.Start");
        InitUI();
        if (!started)
        {
            started = true;
            MoliEntry.UpdateEvent += Update;
            MoliEntry.FixedUpdateEvent += FixedUpdate;
            MoliEntry.LateUpdateEvent += LateUpdate;
        }
        GameManagerHotfix gameManager = GameManagerHotfix.instance;
        cfg.ConfigManager configManager = cfg.ConfigManager.Instance;
        UIManager.GetUIPanel<ScreenClickEffectPanel>().Open();
        UIManager.GetUIPanel<LoginPanel>().Open();
    }

    /// <summary>
    /// UIBaseConfiger loads views through ResourceManager; the UI root holds one canvas a layer.
    /// </summary>
    public static void InitUI()
    {
        UIBaseConfiger.AssetLoader = ResourceManager.Instance.LoadAssetAsync;
        UIBaseConfiger.AssetDisposer = ResourceManager.Instance.DisposeAsset;
        UIBaseConfiger.AssetLoadHandleRemover = ResourceManager.Instance.RemoveAssetLoadHandle;
        UIManager.Init();
    }

    public static void Update()
    {
        UIManager.CheckResolution();
        EventCenter.Instance.UpdateBeat.Dispatch();
        // After the beat that hands on the frame's press: a frame's delay started on an NPC's press holds IsNpcLookFlag through it.
        Timer.Update(Time.deltaTime, Time.unscaledDeltaTime);
        UIBaseConfiger.UpdateBeat.Dispatch(Time.deltaTime);
    }

    public static void FixedUpdate()
    {
        EventCenter.Instance.FixedUpdateBeat.Dispatch();
    }

    public static void LateUpdate()
    {
        EventCenter.Instance.LateUpdateBeat.Dispatch();
    }
}
