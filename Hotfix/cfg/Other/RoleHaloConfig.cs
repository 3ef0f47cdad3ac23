/*
 * Reads one row of four ints, two strings and a single Award_s from a ByteBuf in a fixed order
 * into read-only properties. Resolve passes the table map on to ActiveCost, the only nested bean,
 * while TranslateText does nothing.
 */
namespace cfg.Other
{
public sealed class RoleHaloConfig :  Bright.Config.BeanBase 
{
	public RoleHaloConfig(Bright.Serialization.ByteBuf _buf) 
	{
		Id = _buf.ReadInt();
		Grano = _buf.ReadInt();
		Time = _buf.ReadInt();
		Icon = _buf.ReadInt();
		Name = _buf.ReadString();
		Memo = _buf.ReadString();
		// ActiveCost is read last, so it takes whatever bytes Award_s.DeserializeAward_s consumes
		// after Memo.
		ActiveCost = cfg.Award_s.DeserializeAward_s(_buf);
	}

	public static RoleHaloConfig DeserializeRoleHaloConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.RoleHaloConfig(_buf);
	}

	public int Id { get; private set; }
	public int Grano { get; private set; }
	public int Time { get; private set; }
	public int Icon { get; private set; }
	public string Name { get; private set; }
	public string Memo { get; private set; }
	public cfg.Award_s ActiveCost { get; private set; }

	public const int __ID__ = -773625198;
	public override int GetTypeId() => __ID__;

	public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
	{
		// The ?. call skips Resolve when ActiveCost is null.
		ActiveCost?.Resolve(_tables);
	}

	public  void TranslateText(System.Func<string, string, string> translator)
	{
	}

	public override string ToString()
	{
		return "{ "
		+ "Id:" + Id + ","
		+ "Grano:" + Grano + ","
		+ "Time:" + Time + ","
		+ "Icon:" + Icon + ","
		+ "Name:" + Name + ","
		+ "Memo:" + Memo + ","
		+ "ActiveCost:" + ActiveCost + ","
		+ "}";
	}
}
}
