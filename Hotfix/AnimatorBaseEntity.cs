using UnityEngine;

/// <summary>
/// A figure shown on a scene or UI object with one animator: its GameObjectSystem, RenderSystem
/// and the AnimatorBaseSystem that plays it.
/// </summary>
public class AnimatorBaseEntity : ECSEntity
{
    public GameObjectSystem gameObjectSys { get; private set; }
    public RenderSystem renderSys { get; private set; }
    public AnimatorBaseSystem Animator { get; private set; }

    public AnimatorBaseEntity(GameObject gameObject)
    {
        gameObjectSys = GameObjectSystem.Create(gameObject);
        AddSystem(gameObjectSys);
        renderSys = AddSystem<RenderSystem>();
        Animator = AddSystem<AnimatorBaseSystem>();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        gameObjectSys = null;
        renderSys = null;
        Animator = null;
    }
}
