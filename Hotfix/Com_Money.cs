using cfg.Other;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Price label: an amount of a currency (or of an item) with its icon, coloured by whether the
/// role m_Uid owns enough when compared. IsFlag tells whether it does.
/// </summary>
public class Com_Money : IUIGeneral
{
    private string m_Uid;
    public PROTO_CURRENCY m_Type;
    public int m_Num;
    public bool IsFlag = false;
    private bool m_Compare;
    private int m_ItemId = -1;
    private bool m_ShowHave;
    private string normalColor;
    private string deficiencyColor;

    public const string RESPATH = "assets/res/prefabs/ui/common/com_money.prefab";
    public ReferenceCollector collector;

    public Image m_Bg;
    public TextMeshProUGUI m_Txt_Money;
    public Image m_Img_MoneyIcon;

    public void SetData(string uid, PROTO_CURRENCY type, int num, bool compare = false, string normal = "#77C200", string deficiency = "#FF7E56")
    {
        m_Uid = uid;
        m_Type = type;
        m_Num = num;
        m_ItemId = -1;
        m_ShowHave = false;
        m_Compare = compare;
        normalColor = normal;
        deficiencyColor = deficiency;
        Refresh();
    }

    /// <summary>A price in bind coin, always compared with what the role owns.</summary>
    public void SetBindCoin(string uid, int num)
    {
        SetData(uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD, num, true);
    }

    /// <summary>What the role owns of the currency, kept up to date as it changes.</summary>
    public void SetHaveNum(string uid, PROTO_CURRENCY type)
    {
        m_Uid = uid;
        m_Type = type;
        m_ItemId = -1;
        m_ShowHave = true;
        m_Compare = false;
        Refresh();
    }

    /// <summary>A price paid in an item: the item's icon and the count, compared with the role's bag.</summary>
    public void SetItem(int itemId, int num, string normal, string deficiency, bool compare, string uid)
    {
        m_ShowHave = false;
        m_Uid = uid;
        m_ItemId = itemId;
        m_Num = num;
        m_Compare = compare;
        normalColor = normal;
        deficiencyColor = deficiency;
        Refresh();
    }

    private void Refresh()
    {
        int have;
        if (m_ItemId >= 0)
        {
            have = Manager<ItemManager>.Instance.GetItemNumByUid(m_Uid, m_ItemId);
            Manager<ItemManager>.Instance.LoadSprite(m_Img_MoneyIcon, (uint)Manager<ItemManager>.Instance.ItemDic[m_ItemId].Imagenumber);
        }
        else
        {
            have = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, m_Type);
            m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(m_Type));
        }
        if (m_ShowHave)
        {
            m_Num = have;
        }
        IsFlag = have >= m_Num;
        string num = m_Num.ToString("N0");
        m_Txt_Money.text = m_Compare ? "<color=" + (IsFlag ? normalColor : deficiencyColor) + ">" + num + "</color>" : num;
    }

    private void OnGoldChanged(string uid)
    {
        if (uid == m_Uid && collector != null)
        {
            Refresh();
        }
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Bg = objs[0] as Image;
        m_Txt_Money = objs[1] as TextMeshProUGUI;
        m_Img_MoneyIcon = objs[2] as Image;
        PlayerDataHolder.OnGoldChanged += OnGoldChanged;
    }

    public void ClearGeneralObjects()
    {
        PlayerDataHolder.OnGoldChanged -= OnGoldChanged;
        collector = null;
        m_Bg = null;
        m_Txt_Money = null;
        m_Img_MoneyIcon = null;
    }
}
