using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public enum LanguageType
{
    SimpleChinese,
    TraditionalChinese,
    English,
    Japanese,
    Korean,
    Russian,
    French,
    Spanish,
}

/// <summary>
/// The player's settings, kept as "name=value" lines in an INI file under the persistent data
/// folder.
/// </summary>
public class SystemConfig
{
    public LanguageType Language = LanguageType.SimpleChinese;
    /// <summary>0: no names, 1: names, 2: names and titles.</summary>
    public int displayNameSwitch = 2;
    public bool highFrameRate = true;
    public int specialScreenLeft;
    public int specialScreenRight;
    /// <summary>Slider steps 0..10; AudioManager takes ten times these.</summary>
    public int BGMVolume = 10;
    public int SEVolume = 10;
    public bool joystickSwitch;
    public bool effectSwitch = true;
    public bool tradeSwitch = true;
    public bool pkSwitch = true;
    public bool partySwitch = true;
    public bool nameCardSwitch = true;

    public static string INIFilePath => Path.Combine(Application.persistentDataPath, "systemconfig.ini");

    public void WriteInINIFile()
    {
        using (StreamWriter writer = new StreamWriter(INIFilePath))
        {
            foreach (FieldInfo field in typeof(SystemConfig).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                writer.WriteLine(field.Name + "=" + field.GetValue(this));
            }
        }
    }

    /// <summary>
    /// The saved settings; defaults for what the file lacks or cannot be read.
    /// </summary>
    public static SystemConfig ReadFromINIFile()
    {
        SystemConfig config = new SystemConfig();
        if (!File.Exists(INIFilePath))
        {
            return config;
        }
        foreach (string line in File.ReadAllLines(INIFilePath))
        {
            int split = line.IndexOf('=');
            FieldInfo field = split > 0 ? typeof(SystemConfig).GetField(line.Substring(0, split).Trim()) : null;
            if (field == null)
            {
                continue;
            }
            string value = line.Substring(split + 1).Trim();
            try
            {
                field.SetValue(config, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value) : Convert.ChangeType(value, field.FieldType));
            }
            catch (Exception)
            {
                Debug.LogError(string.Format("设置项{0}的值无效:{1}", field.Name, value));
            }
        }
        return config;
    }
}

public static class GameConfig
{
    private static SystemConfig _systemConfig;
    public static SystemConfig systemConfig => _systemConfig ?? (_systemConfig = SystemConfig.ReadFromINIFile());
    /// <summary>
    /// Set when the player leaves on purpose, so a lost connection is not reconnected.
    /// </summary>
    public static bool ignoreAutoReconnect;
}
