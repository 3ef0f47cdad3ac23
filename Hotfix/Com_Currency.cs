/*
 * Shows four currency amounts of one role and refreshes them when PlayerDataHolder reports a money
 * change for that role. SetUid picks the role and refreshes at once. The event subscription lasts
 * from InitGeneralObjects to ClearGeneralObjects.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The currency bar of a screen: what the role SetUid names owns in coins, bind coins, crystals
/// and vigor, kept up to date while the role's money changes. The vigor and ShenMi buttons are
/// shown or hidden by the screen.
/// </summary>
public class Com_Currency : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_currency.prefab";
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Coins;
    public TextMeshProUGUI m_Txt_Gold;
    public TextMeshProUGUI m_Txt_Crystal;
    public Button m_Btn_Vigor;
    public TextMeshProUGUI m_Txt_Vigor;
    public Button m_Btn_ShenMi;

    private string m_Uid;

    public void SetUid(string uid)
    {
        m_Uid = uid;
        Refresh();
    }

    private void Refresh()
    {
        RoleManager role = Manager<RoleManager>.Instance;
        // "N0" gives group separators and no decimals, e.g. 1234567 as 1,234,567 under an English
        // culture.
        m_Txt_Coins.text = role.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_COINS).ToString("N0");
        m_Txt_Gold.text = role.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_GOLD).ToString("N0");
        // The crystal text shows the CRYSTAL_ALL total, and the vigor text below shows the CARD
        // currency.
        m_Txt_Crystal.text = role.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL_ALL).ToString("N0");
        m_Txt_Vigor.text = role.GetCurrenyNum(m_Uid, PROTO_CURRENCY.PROTO_CURRENCY_CARD).ToString("N0");
    }

    private void OnGoldChanged(string uid)
    {
        // Changes for other roles are ignored, and nothing is touched once the references are
        // cleared.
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
        m_Txt_Coins = objs[0] as TextMeshProUGUI;
        m_Txt_Gold = objs[1] as TextMeshProUGUI;
        m_Txt_Crystal = objs[2] as TextMeshProUGUI;
        m_Btn_Vigor = objs[3] as Button;
        m_Txt_Vigor = objs[4] as TextMeshProUGUI;
        m_Btn_ShenMi = objs[5] as Button;
        // Paired with the removal in ClearGeneralObjects, so the handler stops once the view is
        // released.
        PlayerDataHolder.OnGoldChanged += OnGoldChanged;
    }

    public void ClearGeneralObjects()
    {
        PlayerDataHolder.OnGoldChanged -= OnGoldChanged;
        collector = null;
        m_Txt_Coins = null;
        m_Txt_Gold = null;
        m_Txt_Crystal = null;
        m_Btn_Vigor = null;
        m_Txt_Vigor = null;
        m_Btn_ShenMi = null;
    }
}
