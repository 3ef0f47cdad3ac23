/*
 * Reads one recipe row from a Bright ByteBuf in a fixed field order and exposes it through
 * read-only properties. The Cost list holds Award_s entries, and Resolve and TranslateText pass
 * their calls down to those entries. DeserializeRecipeInfoDescConfig only wraps the constructor,
 * and ToString prints all seven fields.
 */
namespace cfg.Other
{
public sealed class RecipeInfoDescConfig :  Bright.Config.BeanBase 
{
	public RecipeInfoDescConfig(Bright.Serialization.ByteBuf _buf) 
	{
		// Fields are read one after another, so this order must match the byte layout; swapping
		// two reads shifts every later value.
		Id = _buf.ReadInt();
		Name = _buf.ReadString();
		MakeId = _buf.ReadInt();
		Skillid = _buf.ReadInt();
		// After Exp comes the Cost list: a size prefix, capped at _buf.Size by Math.Min, then that
		// many Award_s records. For example, a declared size of 3 with Size 50 reads 3 records.
		Exp = _buf.ReadInt();
		{int _n0 = System.Math.Min(_buf.ReadSize(), _buf.Size); Cost = new System.Collections.Generic.List<Award_s>(_n0); for(var i0 = 0 ; i0 < _n0 ; i0++) { Award_s _e0;  _e0 = Award_s.DeserializeAward_s(_buf); Cost.Add(_e0);}}
		TypeLv = _buf.ReadInt();
	}

	public static RecipeInfoDescConfig DeserializeRecipeInfoDescConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.RecipeInfoDescConfig(_buf);
	}

	public int Id { get; private set; }
	public string Name { get; private set; }
	public int MakeId { get; private set; }
	public int Skillid { get; private set; }
	public int Exp { get; private set; }
	public System.Collections.Generic.List<Award_s> Cost { get; private set; }
	public int TypeLv { get; private set; }

	public const int __ID__ = 1535837709;
	public override int GetTypeId() => __ID__;

	public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
	{
		// Null entries in Cost are skipped by the ?. call. The list itself is always created by
		// the constructor, even when the size is zero.
		foreach(var _e in Cost) { _e?.Resolve(_tables); }
	}

	public  void TranslateText(System.Func<string, string, string> translator)
	{
		foreach (var _e in Cost) { _e?.TranslateText(translator); }
	}

	public override string ToString()
	{
		return "{ "
		+ "Id:" + Id + ","
		+ "Name:" + Name + ","
		+ "MakeId:" + MakeId + ","
		+ "Skillid:" + Skillid + ","
		+ "Exp:" + Exp + ","
		+ "Cost:" + Bright.Common.StringUtil.CollectionToString(Cost) + ","
		+ "TypeLv:" + TypeLv + ","
		+ "}";
	}
}
}
