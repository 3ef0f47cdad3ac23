/*
 * Holds one attribute-cycle entry: an id, two int-to-int maps named Add and Dec, and an int list
 * named Except, read from a ByteBuf in that order. Resolve and TranslateText do nothing, because
 * no field holds a nested bean. ToString prints the maps and the list through CollectionToString.
 */
namespace cfg.Activity
{
public sealed class MonsterTowerAttrCycleConfig :  Bright.Config.BeanBase 
{
    public const int __ID__ = -731386007;
    public override int GetTypeId() => __ID__;

    public MonsterTowerAttrCycleConfig(Bright.Serialization.ByteBuf _buf) 
    {
        // Each map reads a count capped at _buf.Size, then reads key and value pairs in turn. The
        // capacity n*3/2 adds headroom; for example, n = 4 gives 6. Dictionary.Add throws on a
        // repeated key, so a duplicate key in the data stops construction.
        Id = _buf.ReadInt();
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Add = new System.Collections.Generic.Dictionary<int, int>(n*3/2);for(var i = 0 ; i < n ; i++) { int _k; _k = _buf.ReadInt(); int _v; _v = _buf.ReadInt(); Add.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Dec = new System.Collections.Generic.Dictionary<int, int>(n*3/2);for(var i = 0 ; i < n ; i++) { int _k; _k = _buf.ReadInt(); int _v; _v = _buf.ReadInt(); Dec.Add(_k, _v); }}
        {int n = System.Math.Min(_buf.ReadSize(), _buf.Size);Except = new System.Collections.Generic.List<int>(n);for(var i = 0 ; i < n ; i++) { int _e;  _e = _buf.ReadInt(); Except.Add(_e);}}
    }

    public static MonsterTowerAttrCycleConfig DeserializeMonsterTowerAttrCycleConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new Activity.MonsterTowerAttrCycleConfig(_buf);
    }

    public int Id { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> Add { get; private set; }
    public System.Collections.Generic.Dictionary<int, int> Dec { get; private set; }
    public System.Collections.Generic.List<int> Except { get; private set; }

    /// <summary>
    /// Empty because no field here holds an Award_s or any other bean to resolve.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Each map and the list are written through CollectionToString, with a comma after every
    /// field.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Add:" + Bright.Common.StringUtil.CollectionToString(Add) + ","
        + "Dec:" + Bright.Common.StringUtil.CollectionToString(Dec) + ","
        + "Except:" + Bright.Common.StringUtil.CollectionToString(Except) + ","
        + "}";
    }
}
}
