/*
 * Base for components attached to an IECSEntity; it tracks the owning entity and a destroyed flag.
 * Destroy detaches the system from its owner, runs OnDestroy, then returns the instance to
 * ClassPool unless needCache is false.
 */
using Hotfix.Core;
using UnityEngine;

public abstract class ECSSystem
{
    public IECSEntity entity { get; private set; }
    public bool isDestroyed { get; private set; }

    protected bool needCache = true;

    public void InternalOnAdd(IECSEntity entity)
    {
        this.entity = entity;
        isDestroyed = false;
        OnAdd();
    }

    protected virtual void OnAdd() { }

    public void InternalOnRemove()
    {
        entity = null;
        OnRemove();
    }

    protected void OnRemove() { }

    public void Destroy()
    {
        if (isDestroyed)
        {
            return;
        }

        if (entity != null)
        {
            // RemoveSystem on the owner also runs InternalOnRemove.
            entity.RemoveSystem(this.GetType());
            entity = null;
        }
        OnDestroy();

        isDestroyed = true;

        if (needCache)
        {
            ClassPool.Instance.Push(this);
        }
    }

    protected virtual void OnDestroy() { }
}
