using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The keyboard shortcuts of the screens, by name ("Bag", "Pet", ...), as the system settings
/// change them; kept in the PlayerPrefs.
/// </summary>
public class HotKeyCallBack : Manager<HotKeyCallBack>
{
    private const string PrefsKey = "Hotkey_";
    private static readonly string[] Names = { "Bag", "Pet", "Character", "Collection", "Make", "Map", "BossKey" };
    private static readonly KeyCode[] Defaults = { KeyCode.B, KeyCode.P, KeyCode.C, KeyCode.L, KeyCode.J, KeyCode.M, KeyCode.F1 };

    public Dictionary<string, KeyCode> HotkeyRecord;

    protected override void OnInit()
    {
        HotkeyRecord = new Dictionary<string, KeyCode>();
        for (int i = 0; i < Names.Length; i++)
        {
            HotkeyRecord[Names[i]] = (KeyCode)PlayerPrefs.GetInt(PrefsKey + Names[i], (int)Defaults[i]);
        }
    }

    public void SaveHotkey()
    {
        foreach (var pair in HotkeyRecord)
        {
            PlayerPrefs.SetInt(PrefsKey + pair.Key, (int)pair.Value);
        }
        PlayerPrefs.Save();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        HotkeyRecord = null;
    }
}
