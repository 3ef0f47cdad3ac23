using System.Collections.Generic;
using Hotfix.Core;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The keyboard shortcuts of the screens, by name ("Bag", "Pet", ...), as the system settings
/// change them; kept in the PlayerPrefs. On the frame beat a pressed key opens its screen as the
/// HUD does; "BossKey" is only kept, nothing in the tree tells what it does.
/// </summary>
public class HotKeyCallBack : Manager<HotKeyCallBack>
{
    private const string PrefsKey = "Hotkey_";
    private static readonly string[] Names = { "Bag", "Pet", "Character", "Collection", "Make", "Map", "BossKey" };
    private static readonly KeyCode[] Defaults = { KeyCode.B, KeyCode.P, KeyCode.C, KeyCode.L, KeyCode.J, KeyCode.M, KeyCode.F1 };

    public Dictionary<string, KeyCode> HotkeyRecord;
    private MEventHandle updateHandle;

    protected override void OnInit()
    {
        HotkeyRecord = new Dictionary<string, KeyCode>();
        for (int i = 0; i < Names.Length; i++)
        {
            HotkeyRecord[Names[i]] = (KeyCode)PlayerPrefs.GetInt(PrefsKey + Names[i], (int)Defaults[i]);
        }
        updateHandle = EventCenter.Instance.UpdateBeat.Add(update);
    }

    /// <summary>
    /// Not while an input field has the focus, nor while the system settings, where the keys are
    /// set, are open.
    /// </summary>
    private void update()
    {
        if (!Input.anyKeyDown || UIManager.GetUIPanel<SystemSettingPanel>().alived) return;
        var selected = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
        if (selected != null)
        {
            var tmpField = selected.GetComponent<TMP_InputField>();
            var field = selected.GetComponent<InputField>();
            if ((tmpField != null && tmpField.isFocused) || (field != null && field.isFocused)) return;
        }
        if (Input.GetKeyDown(HotkeyRecord["Bag"]))
            UIManager.GetUIPanel<BackPackPanel>().Open();
        else if (Input.GetKeyDown(HotkeyRecord["Pet"]))
            Manager<PetManager>.Instance.OpenPetMain("", -1);
        else if (Input.GetKeyDown(HotkeyRecord["Character"]))
            UIManager.GetUIPanel<RoleInfoPanel>().Open(false);
        else if (Input.GetKeyDown(HotkeyRecord["Collection"]))
            Manager<CollectionManager>.Instance.Open(PlayerDataHolder.SelectPlayerUid);
        else if (Input.GetKeyDown(HotkeyRecord["Make"]))
            Manager<MakeManager>.Instance.Open();
        else if (Input.GetKeyDown(HotkeyRecord["Map"]))
            UIManager.GetUIPanel<WorldMapPanel>().Open();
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
        EventCenter.Instance.UpdateBeat.Remove(updateHandle);
        HotkeyRecord = null;
    }
}
