using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A currency amount with its icon, as a row of a choice list (MessageBoxPanel: selectable, with
/// its select mark) or as a cost compared with what a role owns (Com_PetAndItem).
/// </summary>
public class Com_Money1 : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/com_money1.prefab";
    public ReferenceCollector collector;

    public Button m_Btn_Bg;
    public Image m_Img_MoneyIcon;
    public TextMeshProUGUI m_Txt_Money;
    public Image m_Img_Select;

    private Proto_MessageBox m_MessageInfo;
    private int m_Index;
    private Action<Proto_MessageBox, int> m_ClickCallback;

    public void SetData(PROTO_CURRENCY type, int num)
    {
        m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(type));
        m_Txt_Money.text = num.ToString("N0");
    }

    /// <summary>
    /// The amount as written, e.g. a share of the experience "2.5%".
    /// </summary>
    public void SetData(PROTO_CURRENCY type, string num)
    {
        m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(type));
        m_Txt_Money.text = num;
    }

    /// <summary>
    /// Shows num of the currency, red when the role owns less; isEnough is set to whether it owns
    /// enough.
    /// </summary>
    public void SetCompareData(PROTO_CURRENCY type, int num, string uid, ref bool isEnough)
    {
        SetData(type, num);
        isEnough = Manager<RoleManager>.Instance.GetCurrenyNum(uid, type) >= num;
        if (!isEnough)
        {
            m_Txt_Money.text = "<color=#FF7E56>" + num.ToString("N0") + "</color>";
        }
    }

    /// <summary>
    /// A currency row of a server message box: the currency is the row's item id, the amount its
    /// Need, red when the role's Nums falls short.
    /// </summary>
    public void SetData(string uid, Proto_MessageBox info, int index)
    {
        m_MessageInfo = info;
        m_Index = index;
        PROTO_CURRENCY type = (PROTO_CURRENCY)(info.Item != null ? info.Item.Id : 0);
        SetData(type, info.Need);
        if (info.Nums < info.Need)
        {
            m_Txt_Money.text = "<color=#FF7E56>" + info.Need.ToString("N0") + "</color>";
        }
        m_Img_Select.gameObject.SetActive(false);
    }

    public void SetOnClickCallback(Action<Proto_MessageBox, int> callback)
    {
        m_ClickCallback = callback;
    }

    private void OnClick()
    {
        m_ClickCallback?.Invoke(m_MessageInfo, m_Index);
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
        m_Btn_Bg = objs[0] as Button;
        m_Img_MoneyIcon = objs[1] as Image;
        m_Txt_Money = objs[2] as TextMeshProUGUI;
        m_Img_Select = objs[3] as Image;
        m_Btn_Bg.onClick.AddListener(OnClick);
    }

    public void ClearGeneralObjects()
    {
        m_Btn_Bg.onClick.RemoveListener(OnClick);
        collector = null;
        m_Btn_Bg = null;
        m_Img_MoneyIcon = null;
        m_Txt_Money = null;
        m_Img_Select = null;
        m_ClickCallback = null;
        m_MessageInfo = null;
    }
}
