/*
 * Keeps values in a Dictionary for lookup and their keys in a List in first-insertion order, which
 * enumeration walks. There is no removal; Clear empties both together.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A dictionary that keeps insertion order and enumerates its values in that order.
/// </summary>
public class OrderedDictionary<TKey, TValue> : IEnumerable<TValue>
{
    private readonly Dictionary<TKey, TValue> dic = new Dictionary<TKey, TValue>();
    private readonly List<TKey> keys = new List<TKey>();

    public int Count => keys.Count;

    public TValue this[TKey key]
    {
        get => dic[key];
        set
        {
            // Overwriting an existing key keeps its place: setting a, then b, then a again still
            // enumerates a's new value first.
            if (!dic.ContainsKey(key))
                keys.Add(key);
            dic[key] = value;
        }
    }

    public bool ContainsKey(TKey key) => dic.ContainsKey(key);

    public bool TryGetValue(TKey key, out TValue value) => dic.TryGetValue(key, out value);

    public void Clear()
    {
        dic.Clear();
        keys.Clear();
    }

    public IEnumerator<TValue> GetEnumerator()
    {
        for (int i = 0; i < keys.Count; i++)
            yield return dic[keys[i]];
    }

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
