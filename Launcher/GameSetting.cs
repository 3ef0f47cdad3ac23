using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

/// <summary>
/// The game's start settings, read from gamesetting.json beside the program: the AOT metadata and hotfix
/// assemblies to load, the CDN url and the game server address.
/// </summary>
public class GameSetting
{
    public const string FileName = "gamesetting.json";

    private static GameSetting instance;

    public static GameSetting Instance
    {
        get
        {
            if (instance == null)
            {
                var path = Path.Combine(AppContext.BaseDirectory, FileName);
                instance = File.Exists(path)
                    ? JsonSerializer.Deserialize<GameSetting>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true })
                    : new GameSetting();
            }
            return instance;
        }
    }

    public List<string> AOTMetaAssemblyNames = new List<string>();

    public List<string> HotfixAssemblyNames = new List<string>();

    [CDNUrl]
    public string CDNUrl = string.Empty;

    /// <summary> The game server, "host:port". </summary>
    public string ServerUrl = string.Empty;
}
