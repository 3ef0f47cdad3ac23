/// <summary>
/// A part of the game's flow that GameManagerHotfix owns: it is made with the manager, OnInit
/// runs when the manager starts and OnDestroy when it goes.
/// </summary>
public class ProcesserBase
{
    /// <summary>
    /// The owning manager, a component that subscriptions (UniRx AddTo) are tied to.
    /// </summary>
    protected GameManagerHotfix MGameManagerHotfix { get; private set; }

    public ProcesserBase(GameManagerHotfix gameManagerHotfix)
    {
        MGameManagerHotfix = gameManagerHotfix;
    }

    public virtual void OnInit()
    {
    }

    public virtual void OnDestroy()
    {
    }
}
