/*
 * Reads one row of two ints, Id then Npcidx, from a ByteBuf in that order and exposes them as
 * read-only properties. Resolve and TranslateText have nothing to visit.
 */
namespace cfg.Other
{
public sealed class RoleBankNpcListConfig :  Bright.Config.BeanBase 
{
	public RoleBankNpcListConfig(Bright.Serialization.ByteBuf _buf) 
	{
		Id = _buf.ReadInt();
		Npcidx = _buf.ReadInt();
	}

	/// <summary>
	/// A static entry point that only forwards to the constructor, so it consumes exactly two ints
	/// from the buffer.
	/// </summary>
	public static RoleBankNpcListConfig DeserializeRoleBankNpcListConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.RoleBankNpcListConfig(_buf);
	}

	public int Id { get; private set; }
	public int Npcidx { get; private set; }

	public const int __ID__ = -40858639;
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
		+ "Npcidx:" + Npcidx + ","
		+ "}";
	}
}
}
