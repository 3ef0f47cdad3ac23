/*
 * Lets the player spread a pet's unspent points over its five BP values locally before sending
 * them. Open stores the data holding uid and index, and OnShow wires the buttons and subscribes to
 * PetManager events. Every redraw looks the pet up again by uid and index, so changes from the
 * server show. m_Adds holds the pending points: it is cleared when a BP_ADD or BP_RESET event
 * arrives and on destroy. The subscription made in OnShow is removed in OnDestroy.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// A pet's BP points (PetMainPanel's BP button): the points left to give, the five BP values with
/// what is being added, "+" buttons that give one point each, confirm (PetManager.SendResetPoint
/// "加点") and reset ("重置BP"). The server's answer (BP_ADD / BP_RESET) redraws from the pet data.
/// </summary>
public class PetBpPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = @"assets/res/prefabs/ui/panels/petmainpanel/petbppanel.prefab";

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Point;
    public TextMeshProUGUI[] m_Txt_Values;
    public CustomButton[] m_Btn_Adds;
    public CustomButton m_Btn_Confirm;
    public CustomButton m_Btn_Reset;

    PetBpData m_Data;
    // Points being given, in the order vital, str, tgh, quick, magic.
    readonly int[] m_Adds = new int[5];
    MEventHandle m_EventHandle;

    public PetBpPanel() : base(EUILayer.Tips, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public string GetResPath() => RESPATH;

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
        m_Btn_Close = objs[0] as CustomButton;
        m_Txt_Point = objs[1] as TextMeshProUGUI;
        m_Txt_Values = new TextMeshProUGUI[5];
        m_Btn_Adds = new CustomButton[5];
        for (int i = 0; i < 5; i++)
        {
            // Values and their + buttons alternate in the map: stat i's text is at 2+2i and its
            // button at 3+2i, so stat 4 uses 10 and 11. Confirm and reset follow at 12 and 13.
            m_Txt_Values[i] = objs[2 + i * 2] as TextMeshProUGUI;
            m_Btn_Adds[i] = objs[3 + i * 2] as CustomButton;
        }
        m_Btn_Confirm = objs[12] as CustomButton;
        m_Btn_Reset = objs[13] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Txt_Point = null;
        m_Txt_Values = null;
        m_Btn_Adds = null;
        m_Btn_Confirm = null;
        m_Btn_Reset = null;
    }

    public void Open(PetBpData data)
    {
        m_Data = data;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Close.onClick.AddListener(Close);
        for (int i = 0; i < 5; i++)
        {
            // Copied into a local so each closure keeps its own stat index instead of the loop
            // variable's final value.
            int stat = i;
            m_Btn_Adds[i].onClick.AddListener(() => OnClickAdd(stat));
        }
        m_Btn_Confirm.onClick.AddListener(OnClickConfirm);
        m_Btn_Reset.onClick.AddListener(OnClickReset);
        m_EventHandle = Manager<PetManager>.Instance.OnEvent.Add(OnEvent);
        Refresh();
    }

    Proto_PetInfo GetPet()
    {
        // Matches by pet index among the uid's pets. A null result, when the pet is gone, makes
        // Refresh and OnClickAdd do nothing.
        foreach (var pet in PlayerDataHolder.GetPetDatasFromUid(m_Data.uid))
        {
            if (pet != null && pet.data != null && pet.data.Index == m_Data.index)
                return pet.data;
        }
        return null;
    }

    int PointsLeft(Proto_PetInfo info)
    {
        int given = 0;
        foreach (var add in m_Adds)
            given += add;
        // e.g. Pointvalue 10 with 3 and 2 pending leaves 5. Pending points are not spent on the
        // server until confirm.
        return info.Pointvalue - given;
    }

    void Refresh()
    {
        Proto_PetInfo info = GetPet();
        if (info == null)
            return;
        // Same order as m_Adds and the value texts.
        int[] values = { info.BpVital, info.BpAtk, info.BpDef, info.BpQuick, info.BpMagic };
        for (int i = 0; i < 5; i++)
        {
            // A pending amount is added in green, e.g. 20 with 3 pending shows 20(+3); with none
            // pending only the value shows.
            m_Txt_Values[i].text = m_Adds[i] > 0 ? $"{values[i]}<color=#0CB008>(+{m_Adds[i]})</color>" : values[i].ToString();
        }
        m_Txt_Point.text = PointsLeft(info).ToString();
    }

    /// <summary>Gives one point to a stat while points are left.</summary>
    void OnClickAdd(int stat)
    {
        Proto_PetInfo info = GetPet();
        // No more points are added once the pending total reaches Pointvalue.
        if (info == null || PointsLeft(info) <= 0)
            return;
        m_Adds[stat]++;
        Refresh();
    }

    /// <summary>Sends the points given; with none given nothing is sent.</summary>
    void OnClickConfirm()
    {
        if (m_Adds[0] + m_Adds[1] + m_Adds[2] + m_Adds[3] + m_Adds[4] == 0)
            return;
        // m_Adds is not cleared here; the BP_ADD event clears it, so until that event arrives the
        // pending points stay shown.
        Manager<PetManager>.Instance.SendResetPoint(m_Data.uid, "加点", m_Data.index, m_Adds[0], m_Adds[1], m_Adds[2], m_Adds[3], m_Adds[4]);
    }

    void OnClickReset()
    {
        // Sends only the uid and index; pending points are cleared by the BP_RESET event, not
        // here.
        Manager<PetManager>.Instance.SendResetPoint(m_Data.uid, "重置BP", m_Data.index);
    }

    void OnEvent(PET_TYPE_EVENT type, object obj)
    {
        if (type == PET_TYPE_EVENT.BP_ADD || type == PET_TYPE_EVENT.BP_RESET)
        {
            // Any BP_ADD or BP_RESET event clears the pending points, whichever pet it was for.
            System.Array.Clear(m_Adds, 0, m_Adds.Length);
            Refresh();
        }
    }

    protected override void OnDestroy()
    {
        Manager<PetManager>.Instance.OnEvent.Remove(m_EventHandle);
        m_EventHandle = null;
        System.Array.Clear(m_Adds, 0, m_Adds.Length);
        m_Data = null;
    }
}
