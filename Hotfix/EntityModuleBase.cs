/*
 * Base component for per-entity modules: Init stores the owning entity as target and then calls
 * OnAdd, and destroying the component calls OnRemove.
 */
using UnityEngine;

public abstract class EntityModuleBase<T> : MonoBehaviour where T : EntityBase
{
    public T target { get; private set; }

    public void Init(T entity)
    {
        target = entity;
        OnAdd();
    }

    public virtual void SetActive(bool isActive)
    {
        // Toggles only this component, not its GameObject.
        enabled = isActive;
    }

    public virtual void Reset()
    {
    }

    protected virtual void OnAdd()
    {
    }

    protected virtual void OnRemove()
    {
    }

    protected virtual void OnDestroy()
    {
        OnRemove();
    }
}
