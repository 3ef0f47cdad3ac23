/*
 * Rebuilds per-halo state from the config tables and the server's halo list, then opens or
 * refreshes the halo panel and sums stat bonuses. UpdateEffectData takes each server frame. For
 * the list type it creates one EffectData per halo config row and appends level rows by Id-1
 * index. It then applies the server level records the same way. Every frame ends with a
 * REFRESH_VIEW dispatch. Halo ids are used as 1-based positions in EffectDatas. GetTotalAttribute
 * sums the current-level attributes of activated halos into a reused dictionary.
 */
using cfg;
using cfg.Other;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using System.Linq;

public class AttributeData
{
    public string AttName;
    public int CurAttNum = -1;
    /// <summary>
    /// GetAttributeData uses -1 here when there is no next level or the next level lacks the
    /// attribute.
    /// </summary>
    public int NextAttNum = -1;
    public AttributeData(string attName, int curAttNum, int nextAttNum = -1)
    {
        AttName = attName;
        CurAttNum = curAttNum;
        NextAttNum = nextAttNum;
    }
}

public class EffectData
{
    /// <summary>
    /// 0 means not activated; level N reads RoleHaloLevelConfig[N-1].
    /// </summary>
    public int CurLv;
    public RoleHaloConfig RoleHaloConfig;
    /// <summary>
    /// Level rows in config table order; position k is read as level k+1.
    /// </summary>
    public List<RoleHaloLevelConfig> RoleHaloLevelConfig = new List<RoleHaloLevelConfig>();
    public Proto_RoleHaloData Proto_RoleHaloData;
    public EffectData(RoleHaloConfig roleHalo)
    {
        RoleHaloConfig = roleHalo;
        RoleHaloLevelConfig.Clear();
    }

    /// <summary>
    /// At level 0 the activation cost is wrapped in a one-item list. Otherwise the current level
    /// row's upgrade cost is used; for example, CurLv 2 reads RoleHaloLevelConfig[1].UpgradeCost.
    /// </summary>
    public List<Award_s> GetConsumePropLst()
    {
        if (CurLv == 0)
        {
            List<Award_s> lst = new List<Award_s>();
            lst.Add(RoleHaloConfig.ActiveCost);
            return lst;
        }

        return RoleHaloLevelConfig[CurLv - 1].UpgradeCost;
    }

    public List<AttributeData> GetAttributeData()
    {
        List<AttributeData> attrbuteList = new List<AttributeData>();

        // A halo that is not activated previews the last level's attributes, with NextAttNum left
        // at -1.
        if (CurLv == 0)
        {
            int lastMaxLv = RoleHaloLevelConfig.Count - 1;
            foreach(var item in RoleHaloLevelConfig[lastMaxLv].Attr)
            {
                AttributeData attbuteData = new AttributeData(item.Key, (int)item.Value);
                attrbuteList.Add(attbuteData);
            }

            return attrbuteList;
        }

        // 当前等级的属性
        var currentAttributes = RoleHaloLevelConfig[CurLv - 1].Attr;

        // 下一等级的属性
        var nextLevelAttributes = new Dictionary<string, double>();
        // At max level this stays empty, so every NextAttNum becomes -1.
        if (CurLv < RoleHaloLevelConfig.Count)
        {
            nextLevelAttributes = RoleHaloLevelConfig[CurLv].Attr;
        }

        // Taking the union of keys keeps attributes found in only one level. A missing current
        // value becomes 0 and a missing next value becomes -1, and the int cast truncates. For
        // example, current {atk:10} and next {atk:15, hp:20} give atk(10,15) and hp(0,20).
        attrbuteList = currentAttributes.Keys.Union(nextLevelAttributes.Keys).Select(attribute =>
        {
            double currentValue, nextValue;
            return new AttributeData(
                attribute,
                (int)(currentAttributes.TryGetValue(attribute, out currentValue) ? currentValue : 0),
                (int)(nextLevelAttributes.TryGetValue(attribute, out nextValue) ? nextValue : -1)
            );
        }).ToList();

        return attrbuteList;
    }

    public void UpdateRoleHaloData(Proto_RoleHaloData data)
    {
        // The level comes from the server record; the record itself is kept for callers.
        CurLv = data.Level;
        Proto_RoleHaloData = data;
    }
}

public class EffectCultivateManager : Manager<EffectCultivateManager>
{
    public MEvent<EFFECT_TYPE_EVENT, object> OnEvent;
    public List<EffectData> EffectDatas = new List<EffectData>();
    public Proto_SC_Frame Proto_SC_Frame;
    /// <summary>
    /// Reused by GetTotalAttribute; its contents are replaced on every call.
    /// </summary>
    private Dictionary<string, int> m_TotalAttDic;

    protected override void OnInit()
    {
        base.OnInit();
        m_TotalAttDic = new Dictionary<string, int>();
        OnEvent = MEvent<EFFECT_TYPE_EVENT, object>.Create();
    }

    public void UpdateEffectData(Proto_SC_Frame msg)
    {
        Proto_SC_Frame = msg;

        // Only this list type rebuilds the data. It opens the panel the first time and shows a
        // success tip when the panel is already open. Other types only trigger a redraw from the
        // existing data.
        if (msg.Type == "发送角色光环列表")
        {
            UpdateSystemData(msg);

            if (!UIManager.IsPanleOpen<EffectCultivatePanel>())
            {
                UIManager.GetUIPanel<EffectCultivatePanel>().Open();
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip("操作成功", false);
            }
        }

        OnEvent.Dispatch(EFFECT_TYPE_EVENT.REFRESH_VIEW, 0);
    }

    private void UpdateSystemData(Proto_SC_Frame msg)
    {
        // A full rebuild on each list message keeps level rows from being appended twice.
        EffectDatas.Clear();

        foreach (RoleHaloConfig roleHalo in Manager<ConfigManager>.Instance.GetTbRoleHaloConfig().DataList)
        {
            EffectDatas.Add(new EffectData(roleHalo));
        }

        foreach (RoleHaloLevelConfig roleHaloLevel in Manager<ConfigManager>.Instance.GetTbRoleHaloLevelConfig().DataList)
        {
            // Indexing by Id-1 expects ids 1..n in table order; an id outside that range throws
            // ArgumentOutOfRangeException.
            EffectData effectData = EffectDatas[roleHaloLevel.Id - 1];

            if (effectData != null)
            {
                effectData.RoleHaloLevelConfig.Add(roleHaloLevel);
            }
        }

        // Halos missing from the message keep CurLv 0.
        foreach (Proto_RoleHaloData roleHaloData in msg.RoleHalo)
        {
            EffectData effectData = EffectDatas[roleHaloData.Id - 1];

            if (effectData != null)
            {
                effectData.UpdateRoleHaloData(roleHaloData);
            }
        }
    }

    public Dictionary<string, int> GetTotalAttribute()
    {
        m_TotalAttDic.Clear();

        foreach (EffectData effect in EffectDatas)
        {
            if(effect.CurLv > 0)
            {
                foreach (AttributeData attr in effect.GetAttributeData())
                {
                    // Only positive current values count; two halos giving atk 10 and 5 total atk
                    // 15.
                    if (attr.CurAttNum > 0)
                    {
                        if (m_TotalAttDic.ContainsKey(attr.AttName))
                        {
                            m_TotalAttDic[attr.AttName] += attr.CurAttNum;
                        }
                        else
                        {
                            m_TotalAttDic[attr.AttName] = attr.CurAttNum;
                        }
                    }
                }
            }
        }

        // The same instance is returned each time, so a held reference changes on the next call.
        return m_TotalAttDic;
    }

    protected override void OnDestroy()
    {
        EffectDatas = null;
        m_TotalAttDic = null;
        OnEvent.Destroy();
        OnEvent = null;
    }

    protected override void OnDisConnect()
    {
        
    }
}
