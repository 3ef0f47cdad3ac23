using System.Collections.Generic;

/// <summary>
/// The hotfix side's game object: it owns the processers, starts them with it and ends them when
/// it is destroyed.
/// </summary>
public class GameManagerHotfix : MonoSingleton<GameManagerHotfix>
{
    public MapProcesser mapProcesser;
    public ChatProcesser chatProcesser;

    private readonly List<ProcesserBase> processers = new List<ProcesserBase>();

    private void Awake()
    {
        mapProcesser = add(new MapProcesser(this));
        chatProcesser = add(new ChatProcesser(this));
        foreach (ProcesserBase processer in processers)
        {
            processer.OnInit();
        }
    }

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
    }
}
