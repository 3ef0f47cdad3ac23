/// <summary>
/// A mission as a task list entry shows it (Com_PageThirdBtn): its title, where it stands, and the
/// reset it belongs to (-1 for none).
/// </summary>
public class MissionData
{
    public string title;
    public MissionStatus taskstatus;
    public int resetId = -1;
}
