/*
 * Reads one row of two ints and two strings (SubId, BelongTo, SubName, SubDescribe) from a ByteBuf
 * in that order into read-only properties. BelongTo is stored as a plain int, and Resolve, whose
 * body is empty, does not look it up in any table.
 */
namespace cfg.Other
{
public sealed class StrategySubConfig :  Bright.Config.BeanBase 
{
	public StrategySubConfig(Bright.Serialization.ByteBuf _buf) 
	{
		// Each read advances the buffer, so this sequence is the row's byte layout.
		SubId = _buf.ReadInt();
		BelongTo = _buf.ReadInt();
		SubName = _buf.ReadString();
		SubDescribe = _buf.ReadString();
	}

	public static StrategySubConfig DeserializeStrategySubConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.StrategySubConfig(_buf);
	}

	public int SubId { get; private set; }
	public int BelongTo { get; private set; }
	public string SubName { get; private set; }
	public string SubDescribe { get; private set; }

	public const int __ID__ = -118177839;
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
		+ "SubId:" + SubId + ","
		+ "BelongTo:" + BelongTo + ","
		+ "SubName:" + SubName + ","
		+ "SubDescribe:" + SubDescribe + ","
		+ "}";
	}
}
}
