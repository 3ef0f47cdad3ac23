using System.Collections.Generic;

/// <summary>
/// Reuses empty collections: Get hands out a cleared one, Release clears it and keeps it.
/// </summary>
public static class CollectionPool<TCollection, TItem> where TCollection : class, ICollection<TItem>, new()
{
    private static readonly Stack<TCollection> pool = new Stack<TCollection>();

    public static TCollection Get()
    {
        lock (pool)
        {
            return pool.Count > 0 ? pool.Pop() : new TCollection();
        }
    }

    public static void Release(TCollection collection)
    {
        if (collection == null)
        {
            return;
        }
        collection.Clear();
        lock (pool)
        {
            pool.Push(collection);
        }
    }
}
