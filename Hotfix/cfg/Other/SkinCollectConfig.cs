/*
 * Reads one row of two ints, SkinNum then Bonus, from a ByteBuf into read-only properties. Resolve
 * and TranslateText are empty because no field holds nested data.
 */
namespace cfg.Other
{
public sealed class SkinCollectConfig :  Bright.Config.BeanBase 
{
	public SkinCollectConfig(Bright.Serialization.ByteBuf _buf) 
	{
		SkinNum = _buf.ReadInt();
		Bonus = _buf.ReadInt();
	}

	public static SkinCollectConfig DeserializeSkinCollectConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.SkinCollectConfig(_buf);
	}

	public int SkinNum { get; private set; }
	public int Bonus { get; private set; }

	public const int __ID__ = 1478769393;
	public override int GetTypeId() => __ID__;

	public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
	{
	}

	public  void TranslateText(System.Func<string, string, string> translator)
	{
	}

	public override string ToString()
	{
		// Yields text like { SkinNum:5,Bonus:200,} for a row with those values.
		return "{ "
		+ "SkinNum:" + SkinNum + ","
		+ "Bonus:" + Bonus + ","
		+ "}";
	}
}
}
