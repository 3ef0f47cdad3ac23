/// <summary>
/// Sent through MessageBroker when a system setting changes: sender names the setting, body is its
/// new value.
/// </summary>
public class SettingChangeMessage
{
    public string sender;
    public int body;
}
