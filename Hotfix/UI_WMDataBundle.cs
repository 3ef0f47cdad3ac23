using Google.Protobuf;

/// <summary>
/// An NPC window as NpcManager hands it to its screen: the window type and the NPC (seqno,
/// objindex) that the answer goes back to, and the window's own message as bytes.
/// </summary>
public class UI_WMDataBundle
{
    public int windowType;
    public int seqno;
    public int objindex;
    public ByteString Extensions;
}
