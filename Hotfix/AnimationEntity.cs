/*
 * Wraps a GameObject as an ECS entity: the constructor builds a GameObjectSystem from it and adds
 * it along with a RenderSystem, while the AnimatorItemSystem is only added the first time its
 * property is read. OnDestroy runs the base teardown before dropping all three references.
 */
using UnityEngine;

/// <summary>
/// 动画实体
/// </summary>
class AnimationEntity : ECSEntity
{
    public GameObjectSystem gameObjectSys;
    public RenderSystem renderSys;

    private AnimatorItemSystem _animatorItemSys = null;
    public AnimatorItemSystem animatorItemSys
    {
        get
        {
            // Entities that never read this property never carry an AnimatorItemSystem.
            if (this._animatorItemSys == null)
            {
                this._animatorItemSys = AddSystem<AnimatorItemSystem>();
            }
            return this._animatorItemSys;
        }
    }

    public AnimationEntity(GameObject gameObject)
    {
        this.gameObjectSys = GameObjectSystem.Create(gameObject);
        this.AddSystem(this.gameObjectSys);
        this.renderSys = AddSystem<RenderSystem>();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.gameObjectSys = null;
        this.renderSys = null;
        this._animatorItemSys = null;
    }
}
