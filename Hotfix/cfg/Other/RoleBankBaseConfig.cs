/*
 * Reads one row of two ints, ITEMPOOLMAX then PETPOOLMAX, from a ByteBuf into read-only
 * properties. With no nested beans, Resolve and TranslateText are empty.
 */
namespace cfg.Other
{
public sealed class RoleBankBaseConfig :  Bright.Config.BeanBase 
{
	public RoleBankBaseConfig(Bright.Serialization.ByteBuf _buf) 
	{
		ITEMPOOLMAX = _buf.ReadInt();
		PETPOOLMAX = _buf.ReadInt();
	}

	public static RoleBankBaseConfig DeserializeRoleBankBaseConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.RoleBankBaseConfig(_buf);
	}

	public int ITEMPOOLMAX { get; private set; }
	public int PETPOOLMAX { get; private set; }

	/// <summary>
	/// A fixed per-type constant that GetTypeId returns for every instance of this class.
	/// </summary>
	public const int __ID__ = -116794685;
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
		+ "ITEMPOOLMAX:" + ITEMPOOLMAX + ","
		+ "PETPOOLMAX:" + PETPOOLMAX + ","
		+ "}";
	}
}
}
