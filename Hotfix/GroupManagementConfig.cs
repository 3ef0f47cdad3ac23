/// <summary>
/// The settings of how a party's members follow each other on the map (GroupManager holds one).
/// </summary>
public class GroupManagementConfig
{
}
