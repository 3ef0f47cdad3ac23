using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An ECSEntity that is a component of a scene object: it holds at most one system per exact type
/// and tears them all down in OnDestroy, after which new systems can be added again.
/// </summary>
public class ECSEntityMono : MonoBehaviour, IECSEntity
{
    private Dictionary<Type, ECSSystem> dicAllSystem = new Dictionary<Type, ECSSystem>();

    public T AddSystem<T>() where T : ECSSystem, new()
    {
        var type = typeof(T);
        if (dicAllSystem.TryGetValue(type, out var exist))
        {
            return exist as T;
        }
        var system = Hotfix.Core.ClassPool.Instance.Spawn<T>();
        dicAllSystem.Add(type, system);
        system.InternalOnAdd(this);
        return system;
    }

    public void AddSystem(ECSSystem sys)
    {
        var type = sys.GetType();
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
        dicAllSystem.TryGetValue(type, out var ret);
        if (includeSubclass && ret == null)
        {
            foreach (var kv in dicAllSystem)
            {
                if (kv.Key.IsSubclassOf(type))
                {
                    return kv.Value;
                }
            }
        }
        return ret;
    }

    public void RemoveSystem<T>() where T : ECSSystem
    {
        RemoveSystem(typeof(T));
    }

    public void RemoveSystem(Type type)
    {
        if (dicAllSystem.TryGetValue(type, out var sys))
        {
            dicAllSystem.Remove(type);
            sys.InternalOnRemove();
        }
    }

    /// <summary>
    /// Systems are destroyed in reverse order of adding; the entity is then empty and reusable.
    /// </summary>
    protected virtual void OnDestroy()
    {
        if (dicAllSystem.Count == 0)
        {
            return;
        }
        var list = new List<ECSSystem>(dicAllSystem.Values);
        dicAllSystem.Clear();
        for (int i = list.Count - 1; i >= 0; i--)
        {
            list[i].InternalOnRemove();
            list[i].Destroy();
        }
    }
}
