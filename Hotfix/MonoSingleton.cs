using UnityEngine;

/// <summary>
/// Behaviour singleton: the first read of instance (or after the object was destroyed) makes a
/// GameObject named after the type, kept across scenes, holding the one component.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                Object.DontDestroyOnLoad(go);
                _instance = go.AddComponent<T>();
            }
            return _instance;
        }
    }
}
