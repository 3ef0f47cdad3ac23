using TMPro;
using UnityEngine;

/// <summary>
/// RoleInfoPanel's BP tab: the role's points left to give, its five BP values (vital, str, tgh, dex, magic, as
/// BpAttrType orders them) with "+" and "-" buttons that give or take back one point (PlayerManager keeps the counts,
/// which Com_BpPointInfo reads), the seven values they change (Com_BpPointInfo, BpAttrInfoType order), and confirm,
/// which sends the counts (RoleManager.SendAddOrCutBp "加点"). The server's answer (RoleManager's BP_EVENT) clears the
/// counts; the new values come with the player's update.
/// </summary>
public class RoleBPChildPanel : UIChild, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/rolebpchildpanel.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Point;
    public TextMeshProUGUI[] m_Txt_Values;
    public CustomButton[] m_Btn_Adds;
    public CustomButton[] m_Btn_Cuts;
    public Com_BpPointInfo[] m_Com_BpPointInfos;
    public CustomButton m_Btn_Confirm;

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
        var objs = collector.ReferenceMap;
        m_Txt_Point = objs[0] as TextMeshProUGUI;
        m_Txt_Values = new TextMeshProUGUI[5];
        m_Btn_Adds = new CustomButton[5];
        m_Btn_Cuts = new CustomButton[5];
        for (int i = 0; i < 5; i++)
        {
            m_Txt_Values[i] = objs[1 + i * 3] as TextMeshProUGUI;
            m_Btn_Cuts[i] = objs[2 + i * 3] as CustomButton;
            m_Btn_Adds[i] = objs[3 + i * 3] as CustomButton;
        }
        m_Com_BpPointInfos = new Com_BpPointInfo[7];
        for (int i = 0; i < 7; i++)
        {
            m_Com_BpPointInfos[i] = new Com_BpPointInfo();
            m_Com_BpPointInfos[i].InitGeneralObjects(objs[16 + i] as ExportUI);
        }
        m_Btn_Confirm = objs[23] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Point = null;
        m_Txt_Values = null;
        m_Btn_Adds = null;
        m_Btn_Cuts = null;
        foreach (var info in m_Com_BpPointInfos)
        {
            info.ClearGeneralObjects();
        }
        m_Com_BpPointInfos = null;
        m_Btn_Confirm = null;
    }

    private static readonly string[] s_InfoNames = { "生命", "魔力", "攻击", "防御", "敏捷", "恢复", "灵力" };
    private string m_Uid;

    public void Open(UIBase ui, Transform trans, string uid)
    {
        m_Uid = uid;
        Open(ui, trans);
    }

    protected override void OnShow()
    {
        for (int i = 0; i < 5; i++)
        {
            var attr = (BpAttrType)i;
            m_Btn_Adds[i].onClick.AddListener(() => Change(attr, 1));
            m_Btn_Cuts[i].onClick.AddListener(() => Change(attr, -1));
        }
        m_Btn_Confirm.onClick.AddListener(() => OnClickConfirm());
        PlayerDataHolder.OnPlayerDataChanged += OnPlayerDataChanged;
        TrustEventHandle(Manager<RoleManager>.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == ROLE_TYPE_EVENT.BP_EVENT)
            {
                ClearCounts();
                Refresh();
            }
        }));
        ClearCounts();
        Refresh();
    }

    protected override void OnDestroy()
    {
        PlayerDataHolder.OnPlayerDataChanged -= OnPlayerDataChanged;
        ClearCounts();
    }

    private void OnPlayerDataChanged(string uid)
    {
        if (uid == m_Uid) Refresh();
    }

    private static void ClearCounts()
    {
        var player = Manager<PlayerManager>.Instance;
        player.HPNmu = player.ATKNum = player.DEFNum = player.DEXNum = player.MAGICNum = 0;
    }

    /// <summary>Gives (1) or takes back (-1) a point of one BP value, while points are left and the count stays at 0 or more.</summary>
    public bool Change(BpAttrType attr, int step)
    {
        var player = Manager<PlayerManager>.Instance;
        int count = GetCount(attr) + step;
        if (count < 0 || (step > 0 && player.GetAllAddBpPoint() >= PlayerDataHolder.GetPlayerFromUid(m_Uid).pointvalue)) return false;
        switch (attr)
        {
            case BpAttrType.HP: player.HPNmu = count; break;
            case BpAttrType.ATK: player.ATKNum = count; break;
            case BpAttrType.DEF: player.DEFNum = count; break;
            case BpAttrType.DEX: player.DEXNum = count; break;
            case BpAttrType.MAGIC: player.MAGICNum = count; break;
        }
        Refresh();
        return true;
    }

    private static int GetCount(BpAttrType attr)
    {
        var player = Manager<PlayerManager>.Instance;
        switch (attr)
        {
            case BpAttrType.HP: return player.HPNmu;
            case BpAttrType.ATK: return player.ATKNum;
            case BpAttrType.DEF: return player.DEFNum;
            case BpAttrType.DEX: return player.DEXNum;
            default: return player.MAGICNum;
        }
    }

    /// <summary>Sends the points given; with none given nothing is sent.</summary>
    public bool OnClickConfirm()
    {
        var player = Manager<PlayerManager>.Instance;
        if (player.GetAllAddBpPoint() == 0) return false;
        Manager<RoleManager>.Instance.SendAddOrCutBp("加点", player.HPNmu, player.ATKNum, player.DEFNum, player.DEXNum, player.MAGICNum, m_Uid);
        return true;
    }

    private void Refresh()
    {
        var data = PlayerDataHolder.GetPlayerFromUid(m_Uid);
        // The values are kept scaled by 100, as the role tab shows them.
        int[] values = { data.vital, data.str, data.tgh, data.dex, data.magic };
        for (int i = 0; i < 5; i++)
        {
            int count = GetCount((BpAttrType)i);
            m_Txt_Values[i].text = count > 0 ? $"{values[i] / 100}<color=#0CB008>(+{count})</color>" : (values[i] / 100).ToString();
        }
        m_Txt_Point.text = (data.pointvalue - Manager<PlayerManager>.Instance.GetAllAddBpPoint()).ToString();
        for (int i = 0; i < 7; i++)
        {
            m_Com_BpPointInfos[i].NameText = s_InfoNames[i];
            m_Com_BpPointInfos[i].RefreshRoleValue(data, (BpAttrInfoType)i);
        }
    }
}
