/*
 * Holds at most one ECSSystem per exact runtime type and manages attaching, looking up, removing
 * and tearing down those systems. Adding a system calls its InternalOnAdd with this entity,
 * removing it calls InternalOnRemove, and Destroy detaches and destroys every system. Systems
 * created by the generic AddSystem come from ClassPool, so they are pooled objects that can be
 * reused across entities.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Pool;

public class ECSEntity : IECSEntity
{

    private Dictionary<Type, ECSSystem> dicAllSystem;
    public bool isDestroyed { get; private set; }

    public ECSEntity()
    {
        dicAllSystem = new Dictionary<Type, ECSSystem>();
    }

    public T AddSystem<T>() where T : ECSSystem, new()
    {
        var type = typeof(T);

        // Returns the existing system of the same type instead of creating a second one.
        if (dicAllSystem.TryGetValue(type, out var exist))
        {
            return exist as T;
        }
        else
        {
            var system = Hotfix.Core.ClassPool.Instance.Spawn<T>();
            dicAllSystem.Add(type, system);
            system.InternalOnAdd(this);
            return system;
        }
    }

    public void AddSystem(ECSSystem sys)
    {
        var type = sys.GetType();
        // Unlike the generic overload, a duplicate is rejected with an error and the passed
        // instance is not attached.
        if (dicAllSystem.ContainsKey(type))
        {
            Debug.LogError("已存在类型:" + type.Name + "的ECSSystem");
            return;
        }

        dicAllSystem.Add(type, sys);
        sys.InternalOnAdd(this);
    }

    public T GetSystem<T>(bool includeSubclass = false) where T : ECSSystem
    {
        return GetSystem(typeof(T), includeSubclass) as T;
    }

    public ECSSystem GetSystem(Type type, bool includeSubclass = false)
    {
        ECSSystem ret = null;
        dicAllSystem.TryGetValue(type, out ret);

        // The subclass fallback returns the first match in dictionary enumeration order, which is
        // not defined when several subclasses are present.
        if (includeSubclass && ret == null)
        {
            foreach (var kv in dicAllSystem)
            {
                if (kv.Key.IsSubclassOf(type))
                {
                    ret = kv.Value;
                    break;
                }
            }
        }

        return ret;
    }

    public bool HasSystem(Type type)
    {
        return dicAllSystem.ContainsKey(type);
    }

    public void RemoveSystem<T>() where T : ECSSystem
    {
        var type = typeof(T);
        if (dicAllSystem.TryGetValue(type, out var sys))
        {
            dicAllSystem.Remove(type);
            sys.InternalOnRemove();
        }
    }

    public void RemoveSystem(Type type)
    {
        if (dicAllSystem.TryGetValue(type, out var sys))
        {
            dicAllSystem.Remove(type);
            sys.InternalOnRemove();
        }
    }

    public void Destroy()
    {
        if (isDestroyed)
            return;

        // OnDestroy runs before the systems are detached, so subclasses can still reach them.
        OnDestroy();

        if (dicAllSystem != null)
        {
            // Systems are copied out because the dictionary is dropped before the loop.
            // InternalOnRemove clears each system's entity, so the following sys.Destroy does not
            // call back into RemoveSystem on this entity. After Destroy the dictionary is null, so
            // the entity must not be used again.
            var list = CollectionPool<List<ECSSystem>, ECSSystem>.Get();

            foreach (var kv in dicAllSystem)
            {
                list.Add(kv.Value);
            }

            dicAllSystem = null;

            for (int i = list.Count - 1; i >= 0; i--)
            {
                var sys = list[i];
                sys.InternalOnRemove();
                sys.Destroy();
            }

            CollectionPool<List<ECSSystem>, ECSSystem>.Release(list);
        }

        isDestroyed = true;
    }

    protected virtual void OnDestroy() { }
}
