/*
 * Reads one row of two ints, Image then Headid, from a ByteBuf and keeps them in read-only
 * properties. There is no nested data, so Resolve and TranslateText are empty.
 */
namespace cfg.Other
{
public sealed class RoleHeadImageConfig :  Bright.Config.BeanBase 
{
	public RoleHeadImageConfig(Bright.Serialization.ByteBuf _buf) 
	{
		// Image is read before Headid; swapping the two reads would swap their values.
		Image = _buf.ReadInt();
		Headid = _buf.ReadInt();
	}

	public static RoleHeadImageConfig DeserializeRoleHeadImageConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.RoleHeadImageConfig(_buf);
	}

	public int Image { get; private set; }
	public int Headid { get; private set; }

	public const int __ID__ = 478107401;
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
		+ "Image:" + Image + ","
		+ "Headid:" + Headid + ","
		+ "}";
	}
}
}
