/*
 * Reads one row, an int MainId then a string MainName, from a ByteBuf into read-only properties.
 * Resolve and TranslateText leave MainName unchanged because their bodies are empty.
 */
namespace cfg.Other
{
public sealed class StrategyMainConfig :  Bright.Config.BeanBase 
{
	public StrategyMainConfig(Bright.Serialization.ByteBuf _buf) 
	{
		// The int must be read before the string to match the serialized order.
		MainId = _buf.ReadInt();
		MainName = _buf.ReadString();
	}

	public static StrategyMainConfig DeserializeStrategyMainConfig(Bright.Serialization.ByteBuf _buf)
	{
		return new Other.StrategyMainConfig(_buf);
	}

	public int MainId { get; private set; }
	public string MainName { get; private set; }

	public const int __ID__ = 1164085772;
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
		+ "MainId:" + MainId + ","
		+ "MainName:" + MainName + ","
		+ "}";
	}
}
}
