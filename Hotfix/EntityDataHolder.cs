/*
 * Keeps a static cache of CharacterData keyed by the server's character index. It also holds the
 * NPC data last received on a click, which starts as the invalid sentinel, and a separate map of
 * NPCEntity references. Find returns the invalid sentinel instead of null, so callers test the
 * result with IsValid. Clear empties both maps but leaves currentNPCData as it is.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 缓存最近上传的客户端实体数据 <br/>
/// 在外部传进来的时候，这里应该已经存在该实体缓存的数据 <br/>
/// </summary>
public static class EntityDataHolder
{
    /// <summary>
    /// 服务端实体Key和实体数据 <br/>
    /// </summary>
    public static Dictionary<int, CharacterData> characterDatas { get; private set; } = new Dictionary<int, CharacterData>();
    /// <summary>
    /// 当点击NPC时接受到的服务端NPC数据，根据此值创建NPC窗口
    /// </summary>
    public static CharacterData currentNPCData { get; set; } = CharacterData.invalid;
    /// <summary>
    /// 垃圾桶NPC的引用
    /// </summary>
    public static System.Collections.Generic.Dictionary<int, NPCEntity> characterDownDatas = new System.Collections.Generic.Dictionary<int, NPCEntity>();

    public static bool Contains(int charIndex)
    {
        return characterDatas.ContainsKey(charIndex);
    }
    public static bool Remove(int index)
    {
        return characterDatas.Remove(index);
    }
    /// <summary>
    /// A null action is ignored. Each call receives a copy of the struct, so changes made inside
    /// the action are not stored. Adding or removing entries during the loop makes the enumerator
    /// throw.
    /// </summary>
    public static void ForEach(System.Action<CharacterData> action)
    {
        if (action == null)
            return;
        var iter = characterDatas.GetEnumerator();
        while (iter.MoveNext())
        {
            action.Invoke(iter.Current.Value);
        }
    }

    /// <summary>
    /// Returns the first match in the dictionary's enumeration order. It returns
    /// CharacterData.invalid when match is null or when nothing matches.
    /// </summary>
    public static CharacterData Find(System.Predicate<CharacterData> match)
    {
        if (match == null)
            return CharacterData.invalid;

        var iter = characterDatas.GetEnumerator();
        while (iter.MoveNext())
        {
            var charData = iter.Current.Value;

            if (match(charData))
                return charData;
        }

        return CharacterData.invalid;
    }


    /// <summary>
    /// 更新GCharacterDatas字典中已有的角色X,Y  <br/>
    ///  key角色下标
    /// </summary>
    public static void RefreshCharacterXY(int key, int X, int Y)
    {
        CharacterData currentData;
        // A key that is not present is ignored. Because CharacterData is a struct, the value is
        // edited as a copy and must be written back with the indexer, or the new X and Y would be
        // lost.
        if (characterDatas.TryGetValue(key, out currentData))
        {                                                               //刷新xy数据
            currentData.x = X;
            currentData.y = Y;

            characterDatas[key] = currentData;
        }
    }

    public static void Clear()
    {
        characterDatas.Clear();
        characterDownDatas.Clear();
    }
}
