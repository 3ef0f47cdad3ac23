/*
 * Builds the skill-to-tech level index at start, sends learn and forget requests, and shows skill
 * tooltips. Player and pet replies open the matching learning panel when it is closed. When that
 * panel is already open, the reply is raised on OnEvent as PLAYER or PET so the panel can refresh.
 * The ShowSkill overloads copy name, memo, icon, level and mana cost from several skill shapes
 * into a SkillData and open SkillPanel at the given position.
 */
using System.Collections.Generic;
using cfg;
using Hotfix.Core;
using UnityEngine;

/// <summary>
/// Tells which learning panel an OnEvent dispatch is for; the payload is the Proto_SC_Skill reply.
/// </summary>
public enum SKILL_EVENT_TYPE
{
    PET,
    PLAYER
}

public class SkillManager : Manager<SkillManager>
{
    public MEvent<SKILL_EVENT_TYPE, object> OnEvent;
    /// <summary>
    /// Maps each skill config Id to its tech configs in level order, starting at level 1.
    /// </summary>
    public Dictionary<int, List<cfg.Skill.TechConfig>> SkillToTechMaps;
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<SKILL_EVENT_TYPE, object>.Create();
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_SKILL_FUNC, OnSkillMessageCallback);
        SkillToTechMaps = new Dictionary<int, List<cfg.Skill.TechConfig>>();
        var skills = ConfigManager.Instance.GetTbSkillConfig().DataList;
        // Levels 1 to 10 are looked up for each skill, and collection stops at the first missing
        // level. A skill with levels 1, 2 and 4 therefore gets two entries, and no skill keeps
        // more than ten.
        for (int i = 0; i < skills.Count; i++)
        {
            List<cfg.Skill.TechConfig> techs = new List<cfg.Skill.TechConfig>();
            int id = skills[i].Id;
            // The list is stored before it is filled, so a skill with no level 1 tech still maps
            // to an empty list.
            SkillToTechMaps.Add(id, techs);
            for (int j = 0; j < 10; j++)
            {
                var tech = ConfigManager.Instance.GetTbTechConfig().Get(id, j + 1);
                if (tech == null)
                { 
                    break;  
                }
                techs.Add(tech);
            }
        }
    }
    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_SKILL_FUNC);
        SkillToTechMaps.Clear();
        SkillToTechMaps = null;
    }

    protected override void OnDisConnect()
    {
        
    }

    /// <summary>
    /// Replies with any other Type are ignored.
    /// </summary>
    void OnSkillMessageCallback(byte[] data)
    {
        var info = NetManager.ReadMsg<Proto_SC_Skill>(data);
        if (info.Type == "人物学习技能" || info.Type == "人物技能遗忘")
        {
            var panel = UIManager.GetUIPanel<PlayerLearnSkillPanel>();
            // A closed panel is opened with the reply; an open one receives the event instead, so
            // a later reply refreshes the panel rather than reopening it.
            if (panel.eUIState != EUIState.Opening)
            {
                panel.Open(info);

               
            }
            else
            {
                OnEvent.Dispatch(SKILL_EVENT_TYPE.PLAYER, info);
            }
        }
        else if (info.Type == "宠物学习技能" || info.Type == "宠物技能遗忘")
        {
            var panel = UIManager.GetUIPanel<PetLearnSkillPanel>();
            if (panel.eUIState != EUIState.Opening)
            {
                panel.Open(info);
            }
            else
            {
                OnEvent.Dispatch(SKILL_EVENT_TYPE.PET, info);
            }
        }
    }

    /// <summary>
    /// Both overloads send Func 2000 and the same fields, but this one also sets Buyindex, which
    /// the other leaves unset.
    /// </summary>
    public void SendSkillMessage(string type, int skillIndex, int objIndex, int buyIndex, int petIndex)
    {
        Proto_CS_Skill info = new Proto_CS_Skill();
        info.Func = 2000;
        info.Type = type;
        info.Petindex = petIndex;
        info.Skillindex = skillIndex;
        info.Objindex = objIndex;
        info.Buyindex = buyIndex;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SKILL_FUNC, info);
    }

    public void SendSkillMessage(string type, int skillIndex, int objIndex, int petIndex)
    {
        Proto_CS_Skill info = new Proto_CS_Skill();
        info.Func = 2000;
        info.Type = type;
        info.Petindex = petIndex;
        info.Skillindex = skillIndex;
        info.Objindex = objIndex;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_SKILL_FUNC, info);
    }

    /// <summary>
    /// Mana cost comes from the tech at the current level, using info.level - 1 as the list index,
    /// so level 1 reads techs[0]. The level must lie between 1 and techs.Count.
    /// </summary>
    public void ShowSkill(MagicData info, Vector2 anchoredPosition)
    {
        SkillData data = new SkillData();
        data.name = info.name;
        data.level = info.level;
        data.memo = info.memo;
        data.icon = info.Icon.ToInt();
        data.anchoredPosition = anchoredPosition;
        data.anchorMin = new Vector2(0.5f, 0.5f);
        data.anchorMax = new Vector2(0.5f, 0.5f);
        data.Pivot = new Vector2(0.5f, 0.5f);
        data.mp = info.techs[info.level - 1].Fp;
        UIManager.GetUIPanel<SkillPanel>().Open(data);
    }

    /// <summary>
    /// The pet and mercenary overloads leave the anchors and pivot at SkillData's own values,
    /// unlike the centred 0.5 values set by the other single-position overloads.
    /// </summary>
    public void ShowSkill(PetSkillData info,Vector2 anchoredPosition)
    {
        SkillData data = new SkillData();
        data.name = info.name;
        data.memo = info.memo;
        data.icon = info.icon;
        data.anchoredPosition = anchoredPosition;
        data.mp = info.forcepoint;
        data.level = info.level;
        UIManager.GetUIPanel<SkillPanel>().Open(data);
    }

    public void ShowSkill(Proto_MercenarySkillInfo info, Vector2 anchoredPosition)
    {
        SkillData data = new SkillData();
        data.name = info.Name;
        data.memo = info.Memo;
        data.icon = info.GraNo;
        data.anchoredPosition = anchoredPosition;
        // Mercenary skills always show a mana cost of zero.
        data.mp = 0;
        data.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(data);
    }

    public void ShowSkill(Proto_TechData info, Vector2 anchoredPosition)
    {
        SkillData data = new SkillData();
        data.name = info.Name;
        data.memo = info.Memo;
        // The skill id is passed as the icon value for tech data.
        data.icon = info.SkillId;
        data.anchoredPosition = anchoredPosition;
        data.anchorMin = new Vector2(0.5f, 0.5f);
        data.anchorMax = new Vector2(0.5f, 0.5f);
        data.Pivot = new Vector2(0.5f, 0.5f);
        data.mp = info.Fp;
        data.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(data);
    }

    public void ShowSkill(Proto_SkillItem info, Vector2 anchoredPosition)
    {
        SkillData data = new SkillData();
        data.name = info.Name;
        data.memo = info.Info;
        data.icon = info.Icon;
        data.anchoredPosition = anchoredPosition;
        data.anchorMin = new Vector2(0.5f, 0.5f);
        data.anchorMax = new Vector2(0.5f, 0.5f);
        data.Pivot = new Vector2(0.5f, 0.5f);
        data.mp = info.Mp;
        data.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(data);
    }

    /// <summary>
    /// These overloads take explicit anchors and pivot instead of the centred values, so the caller
    /// controls where the tooltip is placed.
    /// </summary>
    public void ShowSkill(Proto_TechData info,Vector2 anchoredPosition, Vector2 min, Vector2 max, Vector2 Pivot)
    {
        SkillData data = new SkillData();
        data.name = info.Name;
        data.memo = info.Memo;
        data.icon = info.SkillId;
        data.anchoredPosition = anchoredPosition;
        data.Pivot = Pivot;
        data.anchorMin = min;
        data.anchorMax = max;
        data.mp = info.Fp;
        data.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(data);
    }
    public void ShowSkill(Proto_SkillItem info, Vector2 anchoredPosition, Vector2 min, Vector2 max, Vector2 Pivot)
    {
        SkillData data = new SkillData();
        data.name = info.Name;
        data.memo = info.Info;
        data.icon = info.Icon;
        data.anchoredPosition = anchoredPosition;
        data.anchorMin = min;
        data.anchorMax = max;
        data.Pivot = Pivot;
        data.mp = info.Mp;
        data.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(data);
    }
}
