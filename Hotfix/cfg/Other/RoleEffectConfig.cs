/*
 * Reads an Id followed by a size-prefixed list of ints from a ByteBuf, giving each row its
 * ArtEffects values. The list holds plain ints, so Resolve and TranslateText are empty.
 */
namespace cfg.Other
{
public sealed class RoleEffectConfig :  Bright.Config.BeanBase 
{
	public RoleEffectConfig(Bright.Serialization.ByteBuf _buf) 
	{
		// After Id comes the ArtEffects list: a size prefix capped at _buf.Size by Math.Min, then
		// one ReadInt per element. A size of zero leaves an empty, non-null list.
		Id = _buf.ReadInt();
		{int _n0 = System.Math.Min(_buf.ReadSize(), _buf.Size); ArtEffects = new System.Collections.Generic.List<int>(_n0); for(var i0 = 0 ; i0 < _n0 ; i0++) { int _e0;  _e0 = _buf.ReadInt(); ArtEffects.Add(_e0);}}
	}

	public static RoleEffectConfig DeserializeRoleEffectConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.RoleEffectConfig(_buf);
	}

	public int Id { get; private set; }
	public System.Collections.Generic.List<int> ArtEffects { get; private set; }

	public const int __ID__ = -277470425;
	public override int GetTypeId() => __ID__;

	public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
	{
	}

	public  void TranslateText(System.Func<string, string, string> translator)
	{
	}

	public override string ToString()
	{
		return "{ "
		+ "Id:" + Id + ","
		+ "ArtEffects:" + Bright.Common.StringUtil.CollectionToString(ArtEffects) + ","
		+ "}";
	}
}
}
