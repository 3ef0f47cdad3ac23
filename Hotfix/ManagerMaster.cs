/*
 * Keeps one lazily created instance per Manager<T> subclass and registers each in the shared
 * mDicManagers, so the static methods can fan one lifecycle call out to every live manager.
 * Reading Instance creates the object, registers it under its type's hash code and then runs
 * OnInit. The internal Destroy, FreeInstance, DisConnect and OnReConnect calls are routed to the
 * protected OnDestroy, OnDisConnect and OnReConnected hooks. DestroyAllManager only runs OnDestroy
 * and leaves the entries registered; FreeAllInstance is the step that nulls each instance and
 * empties the registry. After that, the next Instance read builds a new manager.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 管理器Master抽象类
/// </summary>
public abstract class ManagerMaster
{
    /// <summary>
    /// When set, creating a manager through Instance logs an error, but the instance is still
    /// created and registered.
    /// </summary>
    public static bool Lock;
    /// <summary>
    /// Key is typeof(T).GetHashCode(), so each Manager&lt;T&gt; subclass has at most one entry.
    /// </summary>
    internal static Dictionary<int, ManagerMaster> mDicManagers = new Dictionary<int, ManagerMaster>();
    
    internal abstract void DisConnect();
    
    internal abstract void OnReConnect();
    /// <summary>
    /// 销毁管理器对象，并销毁对象内部的实例
    /// (只有重开游戏或下线才被调用,游戏大部分时间不会被调动切勿随意调用)
    /// </summary>
    internal abstract void Destroy();
    /// <summary>
    /// 释放实例，便于垃圾回收器回收
    /// </summary>
    internal abstract void FreeInstance();
    /// <summary>
    /// 销毁所有已经创建的管理器
    /// (只有重开游戏或下线才被调用,游戏大部分时间不会被调动切勿随意调用)
    /// </summary>
    public static void DestroyAllManager()
    {
        foreach (KeyValuePair<int, ManagerMaster> item in mDicManagers)
        {
            item.Value.Destroy();
        }
    }
    /// <summary>
    /// 释放所有的实例,便于垃圾回收器回收
    /// </summary>
    public static void FreeAllInstance()
    {
        foreach (KeyValuePair<int, ManagerMaster> item in mDicManagers)
        {
            item.Value.FreeInstance();
        }
        // Clearing comes after the loop because removing entries while enumerating a Dictionary
        // throws.
        mDicManagers.Clear();
    }
    /// <summary>
    /// 和服务器断连或返回主界面的时候调用
    /// </summary>
    public static void DisConnectAllManager() {
        foreach (KeyValuePair<int, ManagerMaster> item in mDicManagers) {
            item.Value.DisConnect();
        }
    }
    /// <summary>
    /// 断线重连时调用
    /// </summary>
    public static void OnReConnectAllManager()
    {
        foreach (KeyValuePair<int, ManagerMaster> item in mDicManagers)
        {
            item.Value.OnReConnect();
        }
    }
    public virtual void Init()
    {
    }
}
/// <summary>
/// 管理器抽象泛型类
/// </summary>
public abstract class Manager<T> : ManagerMaster where T : Manager<T>, new()
{
    /// <summary>
    /// Static per closed generic type, so every subclass T keeps its own slot.
    /// </summary>
    private static T mInstance;
    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                if (Lock) {
                    Debug.LogError(string.Format("Manager当前为锁定状态，你不能实例化：{0}对象，请仔细检查你的逻辑！", typeof(T).Name));
                }
                // The instance is registered before OnInit runs, so it is already reachable
                // through the static lifecycle loops while it initialises.
                mInstance = new T();
                mDicManagers.Add(typeof(T).GetHashCode(), mInstance);
                mInstance.OnInit();
            }
            return mInstance;
        }
    }
    /// <summary>
    /// Sealed and empty, so subclasses cannot use Init; setup belongs in OnInit, which Instance
    /// calls once per creation.
    /// </summary>
    public sealed override void Init()
    {

    }
    /// <summary>
    /// Runs OnDestroy, unregisters and drops the instance, so the next Instance read builds a fresh
    /// one. Calling this from inside a hook run by one of the static loops would modify
    /// mDicManagers during its enumeration and throw.
    /// </summary>
    public void DestroySingleton()
    {
        OnDestroy();
        mDicManagers.Remove(typeof(T).GetHashCode());
        mInstance = null;
    }
    internal override void Destroy()
    {
        OnDestroy();
    }
    internal override void FreeInstance()
    {
        mInstance = null;
    }
    internal override void DisConnect()
    {
        OnDisConnect();
    }
    internal override void OnReConnect()
    {
        OnReConnected();
    }
    /// <summary>
    /// 工厂方法延迟实例对象的初始化,提供给子类继承
    /// </summary>
    protected virtual void OnInit()
    {

    }
    /// <summary>
    /// 在保留数据的情况下连接服务器失败时
    /// </summary>
    protected abstract void OnDisConnect();
    protected abstract void OnDestroy();
    protected virtual void OnReConnected()
    {

    }
}
