/*
 * Shows a currency cost with its icon, and colors the amount by whether the player with the stored
 * uid holds enough of that currency. InitGeneralObjects binds the text and image from the
 * collector's reference map and subscribes to the static PlayerDataHolder.OnGoldChanged event.
 * SetData stores the target and redraws, and change events for the same uid redraw again.
 * ClearGeneralObjects unsubscribes and drops the references. InitGeneralObjects must run before
 * SetData, because Refresh writes to the bound text and image.
 */
using cfg.Other;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_Money2 : IUIGeneral
{
    private string m_Uid;
    public PROTO_CURRENCY m_Type;
    public int m_Num;
    /// <summary>
    /// True when the holder has at least m_Num of the currency shown; Refresh recomputes it every
    /// time.
    /// </summary>
    public bool IsFlag = false;
    private string normalColor;
    private string deficiencyColor;

    public const string RESPATH = "assets/res/prefabs/ui/common/com_money2.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Money;
    public Image m_Img_MoneyIcon;

    /// <summary>
    /// The event is static and shared by every instance, so each widget only redraws for its own
    /// uid.
    /// </summary>
    private void OnGoldChanged(string uid)
    {
        if(uid == m_Uid)
        {
            Refresh();
        }
    }

    /// <summary>
    /// The color strings go straight into a TextMeshPro color tag; the widget is shown after the
    /// first draw.
    /// </summary>
    public void SetData(string uid, PROTO_CURRENCY type, int num, string normal = "#8E460F", string deficiency = "#E16427")
    {
        m_Uid = uid;
        m_Type = type;
        m_Num = num;
        normalColor = normal;
        deficiencyColor = deficiency;
        Refresh();
        SetHide(false);
    }

    private void Refresh()
    {
        string str = "";
        IsFlag = false;
        // GOLD_MAX picks whichever currency covers the cost, gold first and then coins. For
        // example, with m_Num 500, gold 300 and coins 800 it shows coins, not short. If neither
        // covers it, gold is shown in the deficiency color. Because m_Type is overwritten here,
        // later refreshes check only the chosen currency.
        if(m_Type == PROTO_CURRENCY.PROTO_CURRENCY_GOLD_MAX)
        {
            if(Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD) >= m_Num)
            {
                m_Type = PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
                IsFlag = true;
            }
            else if(Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS) >= m_Num)
            {
                m_Type = PROTO_CURRENCY.PROTO_CURRENCY_COINS;
                IsFlag = true;
            }
            else
            {
                m_Type = PROTO_CURRENCY.PROTO_CURRENCY_GOLD;
                IsFlag = false;
            }
        }
        else
        {
            int curHave = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, m_Type);
            IsFlag = curHave >= m_Num;
        }
        
        m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(m_Type));

        if (IsFlag)
        {
            // "N0" gives group separators and no decimals, so 12345 shows as "12,345" under a
            // comma culture.
            str = "<color=" + normalColor + ">" + m_Num.ToString("N0") + "</color>";
        }
        else
        {
            str = "<color=" + deficiencyColor + ">" + m_Num.ToString("N0") + "</color>";
        }
        m_Txt_Money.text = str;
    }

    public void SetHide(bool ishide)
    {
        // Visibility is toggled on the collector's GameObject, not on the individual text or
        // image.
        collector.gameObject.SetActive(!ishide);
    }

    private void OnInit()
    {
        PlayerDataHolder.OnGoldChanged += OnGoldChanged;
    }

    private void OnClear()
    {
        PlayerDataHolder.OnGoldChanged -= OnGoldChanged;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        // Without a ReferenceCollector nothing is bound or subscribed.
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Relies on the reference map's order: entry 0 is the text and entry 1 is the icon; "as"
        // yields null on a type mismatch.
        m_Txt_Money = objs[0] as TextMeshProUGUI;
        m_Img_MoneyIcon = objs[1] as Image;
        // Pairs with OnClear in ClearGeneralObjects; binding twice without clearing subscribes
        // twice.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // Unsubscribing first means no event can reach Refresh after the UI references are nulled.
        OnClear();
        collector = null;
        m_Txt_Money = null;
        m_Img_MoneyIcon = null;
    }
}
