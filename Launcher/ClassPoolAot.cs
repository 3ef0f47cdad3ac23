using System;
using System.Collections.Generic;

/// <summary>
/// Pools of reusable objects by type (AOT side).
/// </summary>
public class ClassPoolAot
{
    public const int MaxCountPerType = 64;

    private readonly Dictionary<Type, Stack<object>> pools = new Dictionary<Type, Stack<object>>();

    /// <summary> A pooled object of type T, or null when there is none. </summary>
    public T Pop<T>() where T : class
    {
        if (pools.TryGetValue(typeof(T), out var stack) && stack.Count > 0)
            return (T)stack.Pop();
        return null;
    }

    /// <summary> Keeps the object for reuse; false if its pool is full (or it is already in). </summary>
    public bool Push(object obj)
    {
        if (obj == null)
            return false;
        if (!pools.TryGetValue(obj.GetType(), out var stack))
            pools[obj.GetType()] = stack = new Stack<object>();
        if (stack.Count >= MaxCountPerType || stack.Contains(obj))
            return false;
        stack.Push(obj);
        return true;
    }
}
