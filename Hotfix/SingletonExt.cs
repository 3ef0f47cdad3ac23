/*
 * Lazily creates one T on the first Instance read and returns that same object afterwards; it is
 * not registered anywhere, so none of the ManagerMaster reset calls affect it.
 */
using UnityEngine;

/// <summary>
/// 单例拓展的类
/// 可以非继承使用，需加上#pragma warning disable CS0693
/// </summary>
public class SingletonExt<T> where T : new()
{

    private static T mInstance = default(T);

    public static T Instance
    {
        get
        {
            T instance = mInstance;
            if (instance == null)
            {
                T newT = new T();
                
                mInstance = newT;
                return newT;
            }
            return instance;
        }
    }

}
