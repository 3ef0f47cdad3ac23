/*
 * Loads every ChatBoxConfig row from a ByteBuf into two views that share the same objects: a list
 * in file order and a dictionary keyed by Id. Lookups go through the dictionary. Resolve and
 * TranslateText walk the list and forward to each record.
 */
using System.Collections.Generic;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Chat
{
public class TbChatBoxConfig
{
    private readonly System.Collections.Generic.Dictionary<int, ChatBoxConfig> _dataMap;
    private readonly System.Collections.Generic.List<ChatBoxConfig> _dataList;
    
    /// <summary>
    /// The count is read once and counts down. A count of zero or less leaves both collections
    /// empty.
    /// </summary>
    public TbChatBoxConfig(ByteBuf _buf)
    {
        _dataMap = new System.Collections.Generic.Dictionary<int, ChatBoxConfig>();
        _dataList = new System.Collections.Generic.List<ChatBoxConfig>();
        
        for(int n = _buf.ReadSize() ; n > 0 ; --n)
        {
            ChatBoxConfig _v;
            _v = ChatBoxConfig.DeserializeChatBoxConfig(_buf);
            _dataList.Add(_v);
            // The row is already in _dataList before this Add, so a repeated Id throws here and
            // aborts the whole table load.
            _dataMap.Add(_v.Id, _v);
        }
    }

    public System.Collections.Generic.Dictionary<int, ChatBoxConfig> DataMap => _dataMap;
    public System.Collections.Generic.List<ChatBoxConfig> DataList => _dataList;

    /// <summary>
    /// GetOrDefault, Get and the indexer behave the same way: each returns the row, or null when
    /// the key is missing.
    /// </summary>
    public ChatBoxConfig GetOrDefault(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public ChatBoxConfig Get(int key) { return _dataMap.TryGetValue(key, out var v) ? v : null; }
    public ChatBoxConfig this[int key] => _dataMap.TryGetValue(key, out var v) ? v : null;

    /// <summary>
    /// Visits rows in file order. ChatBoxConfig.Resolve is empty, so this currently has no effect.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        foreach(var v in _dataList)
        {
            v.Resolve(_tables);
        }
    }

    /// <summary>
    /// Forwards the translator to each row, and each row's method is empty.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
        foreach(var v in _dataList)
        {
            v.TranslateText(translator);
        }
    }
}

}
