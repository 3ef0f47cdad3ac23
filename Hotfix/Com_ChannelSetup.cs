/// <summary>
/// The chat channels that the channel settings switch, in the order of their buttons (system,
/// world, family, nearby, team).
/// </summary>
public class Com_ChannelSetup
{
    public static readonly MiniChannel[] channel = { MiniChannel.system, MiniChannel.world, MiniChannel.family, MiniChannel.nearby, MiniChannel.team };
}
