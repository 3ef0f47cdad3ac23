using System.Collections.Generic;

/// <summary>
/// The hotfix side's game object: it owns the processers, starts them with it and ends them when
/// it is destroyed.
/// </summary>
public partial class GameManagerHotfix : MonoSingleton<GameManagerHotfix>
{
    public MapProcesser mapProcesser;

    private readonly List<ProcesserBase> processers = new List<ProcesserBase>();

    private void Awake()
    {
        mapProcesser = add(new MapProcesser(this));
        addWorldProcessers();
        add(new ChatProcesser(this));
        foreach (ProcesserBase processer in processers)
        {
            processer.OnInit();
        }
        startWorld();
    }

    /// <summary>The map's entities and the battles (GameManagerHotfixWorld.cs).</summary>
    partial void addWorldProcessers();

    /// <summary>What hears the game server from its first message on (GameManagerHotfixWorld.cs).</summary>
    partial void startWorld();

    partial void stopWorld();

    private T add<T>(T processer) where T : ProcesserBase
    {
        processers.Add(processer);
        return processer;
    }

    private void OnDestroy()
    {
        foreach (ProcesserBase processer in processers)
        {
            processer.OnDestroy();
        }
        processers.Clear();
        stopWorld();
    }
}
