/*
 * Shows a cost entry as an icon and a count, taking the icon from item config or from currency
 * resources depending on the reward type. One overload compares the required count with what the
 * selected player holds and colors the number to match. The other writes the count in a fixed or
 * caller-given color. Both wrap the text in a rich-text color tag and format the count with group
 * separators.
 */
using Hotfix;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;
using cfg;

public class Com_ExpendItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/christmaspanel/com_expenditem.prefab";

    public ReferenceCollector collector;

    public Image m_Img_Icon;

    public TMPro.TextMeshProUGUI m_Txt_Count;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objects = collector.ReferenceMap;

        m_Img_Icon = objects[0] as Image;
        m_Txt_Count = objects[1] as TMPro.TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Img_Icon = null;
        m_Txt_Count = null;
    }

    public void SetData(Award_s award)
    {
        SetData(award.Type, award.Id, award.Count);
    }

    public void SetData(int type, int id, int count)
    {
        // Holdings are read for the currently selected player. A type that is neither item nor
        // currency leaves num at 0 and the icon unchanged.
        var playerUid = PlayerDataHolder.SelectPlayerUid;
        int num = 0;
        string color;
        if (type == (int)PROTO_ITEM_TYPE.REWARD_ITEM)
        {
            var itemdata = ConfigManager.Instance.GetTbItemConfig().GetOrDefault(id);
            ItemManager.Instance.LoadSprite(m_Img_Icon, (uint)itemdata.Imagenumber);
            num = ItemManager.Instance.GetItemNumByUid(playerUid, id);
        }
        else if (type == (int)PROTO_ITEM_TYPE.REWARD_CURRENCY)
        {
            m_Img_Icon.LoadSpriteFromProject(RoleManager.Instance.GetCurrenyRes((PROTO_CURRENCY)id));
            num = RoleManager.Instance.GetCurrenyNum(playerUid, (PROTO_CURRENCY)id);
        }
        // Holding enough gives the first color, otherwise the second. For example, owning 3 of a
        // required 5 gives 3 >= 5 false, so the count shows in the shortfall color.
        color = num >= count ? "#5BA028" : "#FF7E56";
        // N0 adds group separators and no decimals, so 1200 shows as 1,200 under a culture that
        // groups with commas.
        m_Txt_Count.SetText($"<color={color}>{count:N0}</color>");
    }

    /// <summary>
    /// 使用默认颜色#5BA028，不判断数量
    /// </summary>
    public void SetData(int type, int id, int count, string color = "#5BA028")
    {
        // A call with three arguments binds to the overload above, not this one, because C#
        // prefers the candidate that omits no optional parameters. This version is reached only
        // when a color is passed explicitly.
        if (type == (int)PROTO_ITEM_TYPE.REWARD_ITEM)
        {
            var itemdata = ConfigManager.Instance.GetTbItemConfig().GetOrDefault(id);
            ItemManager.Instance.LoadSprite(m_Img_Icon, (uint)itemdata.Imagenumber);
        }
        else if (type == (int)PROTO_ITEM_TYPE.REWARD_CURRENCY)
        {
            m_Img_Icon.LoadSpriteFromProject(RoleManager.Instance.GetCurrenyRes((PROTO_CURRENCY)id));
        }
        m_Txt_Count.SetText($"<color={color}>{count:N0}</color>");
    }
}
