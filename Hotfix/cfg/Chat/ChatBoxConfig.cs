/*
 * Reads one record of an int Id, two strings and a Mirror flag from a ByteBuf. TbChatBoxConfig
 * builds its lookup from these records by Id. Resolve and TranslateText have empty bodies.
 */
using System.Collections.Generic;
using Bright.Serialization;
using System.Collections.Generic;

namespace cfg.Chat {
/// <summary>
/// 聊天框框
/// </summary>
public sealed class ChatBoxConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads in layout order, so Left must come before Right, and Mirror is read last as a bool.
    /// </summary>
    public ChatBoxConfig(ByteBuf _buf) 
    {
        Id = _buf.ReadInt();
        Left = _buf.ReadString();
        Right = _buf.ReadString();
        Mirror = _buf.ReadBool();
    }

    /// <summary>
    /// Entry point that TbChatBoxConfig calls once per row.
    /// </summary>
    public static ChatBoxConfig DeserializeChatBoxConfig(ByteBuf _buf)
    {
        return new cfg.Chat.ChatBoxConfig(_buf);
    }

    /// <summary>
    /// TbChatBoxConfig uses Id as its dictionary key, so every row needs a distinct value.
    /// </summary>
    public int Id { get; private set; }
    public string Left { get; private set; }
    public string Right { get; private set; }
    public bool Mirror { get; private set; }

    public const int __ID__ = 771225695;
    public override int GetTypeId() => __ID__;

    public  void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Prints the four fields in declaration order, each followed by a comma.
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "Id:" + Id + ","
        + "Left:" + Left + ","
        + "Right:" + Right + ","
        + "Mirror:" + Mirror + ","
        + "}";
    }
}

}
