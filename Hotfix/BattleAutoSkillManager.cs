/*
 * Holds each player's automatic battle skill settings from the server, the two auto on/off
 * switches, and the focus-fire and guard marks for auto battle. OpenAutoSkillSettingPanel sends a
 * request and sets a flag. The server reply goes to FormatAutoSkillData, which rebuilds the
 * priority-keyed and sorted tables and then either opens the settings panel or raises
 * AutoSkillDataChange. Switch edits set needSendData, and SendAllSetting sends everything stored
 * for the uid back in one message. Focus and guard marks are sent by SendFocusAndGuardData and
 * applied from the reply by ProcessFocusAndGuardData, which also updates role markers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hotfix.Core;

public class BattleAutoSkillManager : Manager<BattleAutoSkillManager>
{
    /// <summary>
    /// player uid -&gt; owner key (the player's own uid, or a pet Uuid) -&gt; skills in ascending
    /// Priority.
    /// </summary>
    private Dictionary<string, Dictionary<string, List<Proto_AutoSkillInfo>>> m_SortedSkillInfo;
    /// <summary>
    /// Same keys as m_SortedSkillInfo, but each owner's skills are keyed by Priority;
    /// SendAllSetting reads this table.
    /// </summary>
    private Dictionary<string, Dictionary<string, Dictionary<int, Proto_AutoSkillInfo>>> m_OriginalSkillInfo;

    /// <summary>
    /// Per uid, [0] is the player auto-skill flag and [1] the pet flag; GetAutoSkillSwitch and
    /// SetAutoSkillSwitch index it by type.
    /// </summary>
    private Dictionary<string, int[]> m_AutoState;

    /// <summary>
    /// Set by OpenAutoSkillSettingPanel so that the next data reply opens the panel instead of only
    /// raising an event.
    /// </summary>
    private bool m_NeedOpenSettingPanel;
    public MEvent<AutoSkillEvent, object> OnEvent;
    /// <summary>
    /// Only SetAutoSkillSwitch sets this here; SendAllSetting sends nothing while it is false and
    /// clears it afterwards.
    /// </summary>
    public bool needSendData;

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<AutoSkillEvent, object>.Create();
        m_SortedSkillInfo = new Dictionary<string, Dictionary<string, List<Proto_AutoSkillInfo>>>();
        m_OriginalSkillInfo = new Dictionary<string, Dictionary<string, Dictionary<int, Proto_AutoSkillInfo>>>();
        m_AutoState = new Dictionary<string, int[]>();
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        foreach (var playerData in m_SortedSkillInfo.Values)
        {
            foreach (var skillInfoList in playerData.Values)
            {
                skillInfoList.Clear();
            }
            playerData.Clear();
        }
        m_SortedSkillInfo.Clear();
        m_SortedSkillInfo = null;

        foreach (var playerData in m_OriginalSkillInfo.Values)
        {
            foreach (var skillInfo in playerData.Values)
            {
                skillInfo.Clear();
            }
            playerData.Clear();
        }
        m_OriginalSkillInfo.Clear();
        m_OriginalSkillInfo = null;

        m_AutoState.Clear();
        m_AutoState = null;

        needSendData = false;

        needGuardDict.Clear();
        needGuardDict = null;
    }

    protected override void OnDisConnect()
    {
    }

    public void FormatAutoSkillData(Proto_SC_JobSwitch data)
    {
        if (!m_OriginalSkillInfo.ContainsKey(data.KUid))
            m_OriginalSkillInfo.Add(data.KUid, new Dictionary<string, Dictionary<int, Proto_AutoSkillInfo>>());
        if (!m_SortedSkillInfo.ContainsKey(data.KUid))
            m_SortedSkillInfo.Add(data.KUid, new Dictionary<string, List<Proto_AutoSkillInfo>>());
        Dictionary<int, Proto_AutoSkillInfo> tempDict = new Dictionary<int, Proto_AutoSkillInfo>();
        // Keeps only auto entries for skills found in the player's magic data, stamping each with
        // that skill's index. Dictionary.Add throws if two entries share a Priority.
        if (data.PlayerAutoSkills != null && data.PlayerAutoSkills.Count > 0)
        {
            foreach (var magicData in PlayerDataHolder.GetMagicDatasFromUid(data.KUid).Values)
            {
                int skillId = magicData.skillId;
                if (data.PlayerAutoSkills.TryGetValue(skillId, out Proto_AutoSkillInfo info))
                {
                    info.SkillIndex = magicData.index;
                    tempDict.Add(info.Priority, info);
                }
            }
            //攻防两种
            if (data.PlayerAutoSkills.TryGetValue(73, out Proto_AutoSkillInfo info1)) tempDict.Add(info1.Priority, info1);
            // The basic attack (73) and defend (74) entries are added separately, since they are
            // not in the magic data.
            if (data.PlayerAutoSkills.TryGetValue(74, out Proto_AutoSkillInfo info2)) tempDict.Add(info2.Priority, info2);
        }

        m_OriginalSkillInfo[data.KUid][data.KUid] = tempDict;

        //宠物技能
        if (data.PetsAutoSkills != null && data.PetsAutoSkills.Count > 0)
        {
            // Only pets with useFlag 1 and a non-empty auto skill list get an entry; other pets
            // keep whatever an earlier call stored.
            foreach (var petData in PlayerDataHolder.GetPetDatasFromUid(data.KUid))
            {
                if (petData == null || petData.useFlag != 1 || !data.PetsAutoSkills.TryGetValue(petData.data.Uuid, out Proto_AutoPetSkillInfo petAutoSkillInfos))
                    continue;
                if (petAutoSkillInfos.PetSkills == null || petAutoSkillInfos.PetSkills.Count <= 0)
                    continue;
                Dictionary<int, Proto_AutoSkillInfo> dict = new Dictionary<int, Proto_AutoSkillInfo>();
                foreach (var techData in petData.data.PetSkills)
                {
                    // Matches the auto entry by SkillId == TechId and copies the pet skill's level
                    // and index onto it. The entry is removed from the proto list, so each auto
                    // entry is used at most once.
                    var autoInfo = petAutoSkillInfos.PetSkills.FirstOrDefault(autoskill => techData.TechId == autoskill.SkillId);
                    if (autoInfo != null)
                    {
                        autoInfo.UseLevel = techData.Level;
                        autoInfo.SkillIndex = techData.Index;
                        dict.Add(autoInfo.Priority, autoInfo);
                        petAutoSkillInfos.PetSkills.Remove(autoInfo);
                    }
                }
                m_OriginalSkillInfo[data.KUid][petData.data.Uuid] = dict;
            }
        }

        // Rebuilds a sorted list for every owner under this uid, including pet entries left from
        // earlier calls. The lists hold the same info objects as the Priority-keyed dictionaries.
        foreach (var kvp in m_OriginalSkillInfo[data.KUid])
        {
            List<Proto_AutoSkillInfo> list = new List<Proto_AutoSkillInfo>();
            foreach (var kvp2 in kvp.Value)
            {
                list.Add(kvp2.Value);
            }
            list.Sort((x, y) =>
            {
                return x.Priority.CompareTo(y.Priority);
            });
            m_SortedSkillInfo[data.KUid][kvp.Key] = list;
        }


        if (!m_AutoState.ContainsKey(data.KUid))
            m_AutoState.Add(data.KUid, new int[2]);

        m_AutoState[data.KUid][0] = data.PlayerAutoSkillFlg;
        m_AutoState[data.KUid][1] = data.PetAutoSkillFlg;

        TryOpenSettingPanel();
    }

    public List<Proto_AutoSkillInfo> GetSortedSkillDataByUid(string uid, string uuid)
    {
        if (m_SortedSkillInfo.TryGetValue(uid, out Dictionary<string, List<Proto_AutoSkillInfo>> valuePairs) && valuePairs.TryGetValue(uuid, out var list))
            return list;

        return null;
    }

    public Dictionary<int, Proto_AutoSkillInfo> GetOriginalAutoSkillByUid(string uid, string uuid)
    {
        if (m_OriginalSkillInfo.TryGetValue(uid, out Dictionary<string, Dictionary<int, Proto_AutoSkillInfo>> valuePairs))
        {
            if (valuePairs.TryGetValue(uuid, out Dictionary<int, Proto_AutoSkillInfo> value))
            {
                return value;
            }
            else
            {
                Dictionary<int, Proto_AutoSkillInfo> temp = new Dictionary<int, Proto_AutoSkillInfo>();
                // An unknown owner under a known uid gets a new empty dictionary that is stored,
                // so later additions are sent by SendAllSetting. An unknown uid gets an unstored
                // dictionary instead.
                m_OriginalSkillInfo[uid].Add(uuid, temp);
                return temp;
            }
        }

        return new Dictionary<int, Proto_AutoSkillInfo>();
    }

    /// <summary>
    /// Builds the basic attack entry, matching the SkillId 73 that FormatAutoSkillData adds from
    /// the server data.
    /// </summary>
    public Proto_TechData NewAttckData()
    {
        return new Proto_TechData()
        {
            SkillId = 73,
            TechId = 7300,
            Name = "攻击",
            Use = true,
            Memo = "能以普通物理攻击给与打击",
            Level = 1
        };
    }

    /// <summary>
    /// Builds the defend entry, matching SkillId 74.
    /// </summary>
    public Proto_TechData NewDefenseData()
    {
        return new Proto_TechData()
        {
            Use = true,
            TechId = 7400,
            SkillId = 74,
            Memo = "能防守来自物理攻击的打击",
            Name = "防御",
            Level = 1
        };
    }

    public void OpenAutoSkillSettingPanel(string uid)
    {
        m_NeedOpenSettingPanel = true;

        var data = new Proto_CS_JobSwitch();
        data.Type = "请求自动技能设置";
        data.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_JOBSWITCH_FUNC, data);
    }

    private void TryOpenSettingPanel()
    {
        var panel = UIManager.GetUIPanel<AutoSkillSettingPanel>();
        // The panel opens only after an explicit request and only if it is not already open; every
        // other reply just notifies listeners. The flag is cleared either way.
        if (m_NeedOpenSettingPanel && panel.eUIState != EUIState.Open)
        {
            panel.Open();
        }
        else
        {
            OnEvent.Dispatch(AutoSkillEvent.AutoSkillDataChange);
        }

        m_NeedOpenSettingPanel = false;
    }

    /// <summary>
    /// type must be 0 (player) or 1 (pet); any other value is out of range for the two-element
    /// array.
    /// </summary>
    public int GetAutoSkillSwitch(string uid, int type)
    {
        if (m_AutoState.ContainsKey(uid))
            return m_AutoState[uid][type];
        return 0;
    }

    public void SetAutoSkillSwitch(string uid, int type, int value)
    {
        // Unknown uids are ignored and do not mark the data for sending.
        if (m_AutoState.ContainsKey(uid))
        {
            m_AutoState[uid][type] = value;
            needSendData = true;
        }
    }

    public void SendAllSetting(string uid)
    {
        if (!needSendData) return;
        Proto_CS_JobSwitch data = new Proto_CS_JobSwitch();
        var any = false;
        if (m_OriginalSkillInfo.ContainsKey(uid))
        {
            foreach (var kvp in m_OriginalSkillInfo[uid])
            {
                // The entry keyed by the player's own uid becomes PlayerAutoSkills keyed by
                // SkillId; every other entry is a pet and is sent under its Uuid.
                if (uid == kvp.Key)
                {
                    foreach (var v in kvp.Value.Values)
                    {
                        data.PlayerAutoSkills.Add(v.SkillId, v);
                    }
                }
                else
                {
                    Proto_AutoPetSkillInfo petInfo = new Proto_AutoPetSkillInfo();
                    petInfo.PetSkills.AddRange(kvp.Value.Values);
                    data.PetsAutoSkills.Add(kvp.Key, petInfo);
                }
            }
            any = true;
        }

        if (m_AutoState.ContainsKey(uid))
        {
            data.PlayerAutoSkillFlg = m_AutoState[uid][0];
            data.PetAutoSkillFlg = m_AutoState[uid][1];
            any = true;
        }

        if (any)
        {
            data.Type = "自动技能设置";
            data.KUid = uid;
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_JOBSWITCH_FUNC, data);
        }

        // Cleared even when nothing was sent because the uid had no stored data.
        needSendData = false;
    }


    /// <summary>
    /// Battle role index of the focus-fire target, or -1 for none.
    /// </summary>
    public int focusFireIndex = -1;
    /// <summary>
    /// Role indices marked to guard; only the keys are used.
    /// </summary>
    public Dictionary<int, int> needGuardDict = new Dictionary<int, int>();

    public void CleanConductData()
    {
        focusFireIndex = -1;
        needGuardDict.Clear();
    }

    public void SendFocusAndGuardData()
    {
        Proto_CS_AutoBattleConfig data = new Proto_CS_AutoBattleConfig();
        data.Type = "标记";

        // In ActionFlgs, value 1 marks the focus target and value 2 marks a guard target.
        if (focusFireIndex != -1)
            data.ActionFlgs.Add(focusFireIndex, 1);
        foreach (var kvp in needGuardDict)
        {
            data.ActionFlgs.Add(kvp.Key, 2);
        }

        data.KUid = PlayerDataHolder.MainPlayerUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BATTLE_CONFIG_FUNC, data);
    }

    public void ProcessFocusAndGuardData(Proto_SC_AutoBattleConfig data)
    {
        needGuardDict.Clear();
        bool needFocusReset = true;
        foreach (var kvp in data.ActionFlgs)
        {
            if (kvp.Value == 1)
            {
                // When the focus target moves, the marker on the old role is hidden before the new
                // role's marker is shown.
                if (kvp.Key != focusFireIndex)
                {
                    if (BattleRoleContainer.BattleRoleDic.TryGetValue(focusFireIndex, out BattleRole role))
                    {
                        role.WorldUI.ShowAutoTarget(false);
                    }
                    focusFireIndex = kvp.Key;
                    if (BattleRoleContainer.BattleRoleDic.TryGetValue(focusFireIndex, out BattleRole role1))
                    {
                        role1.WorldUI.ShowAutoTarget(true);
                    }
                }
                needFocusReset = false;
            }
            else if (kvp.Value == 2)
            {
                needGuardDict.Add(kvp.Key, 1);
            }
        }
        // A reply with no value-1 entry clears the focus target and hides its marker.
        if (needFocusReset)
        {
            if (BattleRoleContainer.BattleRoleDic.TryGetValue(focusFireIndex, out BattleRole role))
            {
                role.WorldUI.ShowAutoTarget(false);
            }
            focusFireIndex = -1;
        }
        RefreshGuardTag();
    }

    private void RefreshGuardTag()
    {
        // Walks one block of ten indices on the player's side: selfRoleIndex 13 gives start 10 and
        // checks roles 10–19, and selfRoleIndex 4 checks 0–9.
        int start = BattleDataHolder.selfRoleIndex < 10 ? 0 : 10;
        for (int i = start; i < start + 10; i++)
        {
            if (BattleRoleContainer.BattleRoleDic.TryGetValue(i, out BattleRole role))
            {
                if (needGuardDict.ContainsKey(i))
                {
                    role.WorldUI.ShowAutoTarget(true, 1);
                }
                else
                {
                    role.WorldUI.ShowAutoTarget(false);
                }
            }
        }
    }
}
