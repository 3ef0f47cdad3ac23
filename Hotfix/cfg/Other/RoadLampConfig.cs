/*
 * Reads one row of three ints, Id then OffsetX then OffsetY, from a ByteBuf into read-only
 * properties. It has no nested data, so Resolve and TranslateText do nothing.
 */
namespace cfg.Other
{
public sealed class RoadLampConfig :  Bright.Config.BeanBase 
{
	public RoadLampConfig(Bright.Serialization.ByteBuf _buf) 
	{
		Id = _buf.ReadInt();
		OffsetX = _buf.ReadInt();
		OffsetY = _buf.ReadInt();
	}

	public static RoadLampConfig DeserializeRoadLampConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.RoadLampConfig(_buf);
	}

	public int Id { get; private set; }
	public int OffsetX { get; private set; }
	public int OffsetY { get; private set; }

	public const int __ID__ = 1447676248;
	public override int GetTypeId() => __ID__;

	public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
	{
	}

	public  void TranslateText(System.Func<string, string, string> translator)
	{
	}

	public override string ToString()
	{
		// Produces text such as { Id:3,OffsetX:5,OffsetY:-2,} for a row with those values,
		// including the comma before the closing brace.
		return "{ "
		+ "Id:" + Id + ","
		+ "OffsetX:" + OffsetX + ","
		+ "OffsetY:" + OffsetY + ","
		+ "}";
	}
}
}
