/*
 * Reads one row of seven values, five ints and two strings, from a ByteBuf in a fixed order into
 * read-only properties. Resolve and TranslateText are empty because no field holds a nested bean.
 */
namespace cfg.Other
{
public sealed class RidePetSkinConfig :  Bright.Config.BeanBase 
{
	public RidePetSkinConfig(Bright.Serialization.ByteBuf _buf) 
	{
		// Read order must match the serialized layout: Id, Grano, Time, Icon, Name, Memo, GoRun.
		// Inserting a field anywhere else misaligns all later reads.
		Id = _buf.ReadInt();
		Grano = _buf.ReadInt();
		Time = _buf.ReadInt();
		Icon = _buf.ReadInt();
		Name = _buf.ReadString();
		Memo = _buf.ReadString();
		GoRun = _buf.ReadInt();
	}

	public static RidePetSkinConfig DeserializeRidePetSkinConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.RidePetSkinConfig(_buf);
	}

	public int Id { get; private set; }
	public int Grano { get; private set; }
	public int Time { get; private set; }
	public int Icon { get; private set; }
	public string Name { get; private set; }
	public string Memo { get; private set; }
	public int GoRun { get; private set; }

	public const int __ID__ = -647093272;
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
		+ "Grano:" + Grano + ","
		+ "Time:" + Time + ","
		+ "Icon:" + Icon + ","
		+ "Name:" + Name + ","
		+ "Memo:" + Memo + ","
		+ "GoRun:" + GoRun + ","
		+ "}";
	}
}
}
