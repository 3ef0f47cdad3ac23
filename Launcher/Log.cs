using System.Text.Json;

/// <summary>
/// The game's log calls, written through the engine's Debug log.
/// </summary>
public static class Log
{
    public static void Debug(string msg, bool show = true)
    {
        UnityEngine.Debug.Log(msg);
    }

    /// <summary> A message of the important steps. </summary>
    public static void DebugHigh(string msg)
    {
        UnityEngine.Debug.Log(msg);
    }

    public static void Error(string msg, bool show = true)
    {
        UnityEngine.Debug.LogError(msg);
    }

    /// <summary> The JSON text indented; text that is no JSON comes back as it is. </summary>
    public static string JsonPrettyFormat(string json)
    {
        try
        {
            using (var doc = JsonDocument.Parse(json))
                return JsonSerializer.Serialize(doc.RootElement, new JsonSerializerOptions { WriteIndented = true });
        }
        catch (JsonException)
        {
            return json;
        }
    }
}
