/*
 * Lets the player choose whom an action applies to: the character comes first, then each pet whose
 * useFlag is 1. Open stores the request through SetMessage before the panel shows. OnShow wires
 * the close buttons, subscribes to the item and role events that can replace the request while the
 * panel is up, and builds the list with Refresh. Refresh reuses clones of the hidden m_Btn_Target
 * template, so buttons accumulate in m_Targets and only the surplus is hidden. A click passes the
 * button's target number to OnSelect, which sends it the way m_From says and closes the panel.
 */
using System;
using System.Collections.Generic;
using Proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Picks the target of an action: the character (target 0) or one of its pets (target = pet slot + 1). Opened from the backpack it uses the item on the target; opened from player info it sends the choice as a select-object reply.
/// </summary>
public class SelectPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/selectpanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_List;
    public CustomButton m_Btn_Target;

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
        // ReferenceMap indices 0 to 4 must follow the order the prefab's collector lists its
        // references in, or the as casts yield null.
        m_Btn_Bg = objs[0] as Button;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TextMeshProUGUI;
        m_Obj_List = objs[3] as GameObject;
        m_Btn_Target = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Bg = null;
        m_Btn_Close = null;
        m_Txt_Title = null;
        m_Obj_List = null;
        m_Btn_Target = null;
    }

    /// <summary>
    /// Request state written by SetMessage and read by Refresh and OnSelect; an event arriving
    /// while the panel is open overwrites it.
    /// </summary>
    private SELECTPANEL_OPEN_FROM m_From;
    private string m_Type;
    private int m_ItemIndex;
    private string m_Uid;
    private readonly List<CustomButton> m_Targets = new List<CustomButton>();

    public SelectPanel() : base(EUILayer.Popup, EUIRepelType.None, EUIRepelType.None)
    {
    }

    /// <summary> msg is the Proto_SC_Backpack (from BACK) or Proto_SC_SelectObj (from PLAYERINFO) that asked for a target. </summary>
    public void Open(SELECTPANEL_OPEN_FROM from, object msg)
    {
        SetMessage(from, msg);
        base.Open();
    }

    private void SetMessage(SELECTPANEL_OPEN_FROM from, object msg)
    {
        m_From = from;
        // Any other msg type leaves m_Type, m_ItemIndex and m_Uid as the previous request set
        // them, and a select-object message also keeps the old m_ItemIndex.
        if (msg is Proto_SC_Backpack back)
        {
            m_Type = back.Type;
            m_ItemIndex = back.Haveitemindex;
            m_Uid = back.KUid;
        }
        else if (msg is Proto_SC_SelectObj select)
        {
            m_Type = select.Type;
            m_Uid = select.KUid;
        }
        // An empty uid falls back to the currently selected character, so Refresh and OnSelect
        // always have an owner to look up.
        if (string.IsNullOrEmpty(m_Uid))
        {
            m_Uid = PlayerDataHolder.SelectPlayerUid;
        }
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        // The template stays hidden; Refresh shows only its clones.
        m_Btn_Target.gameObject.SetActive(false);
        // Each event swaps in a new request and redraws in place instead of reopening the panel.
        TrustEventHandle(ItemManager.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == ITEM_TYPE_EVENT.CHOSE_USE_ITEM_TARGET) { SetMessage(SELECTPANEL_OPEN_FROM.BACK, obj); Refresh(); }
        }));
        TrustEventHandle(RoleManager.Instance.OnEvent.Add((type, obj) =>
        {
            if (type == ROLE_TYPE_EVENT.SELECT_OBJ) { SetMessage(SELECTPANEL_OPEN_FROM.PLAYERINFO, obj); Refresh(); }
        }));
        Refresh();
    }

    protected override void OnDestroy()
    {
        m_Targets.Clear();
    }

    private void Refresh()
    {
        m_Txt_Title.text = m_Type;
        // names and targets stay index-aligned: entry 0 is the character with target 0, and the
        // pet at slot i becomes target i + 1, so skipped pets leave gaps. Example: pets in use at
        // slots 0 and 2 give targets 0, 1, 3.
        var names = new List<string> { PlayerDataHolder.GetPlayerFromUid(m_Uid).name };
        var targets = new List<int> { 0 };
        var pets = PlayerDataHolder.GetPetDatasFromUid(m_Uid);
        for (int i = 0; pets != null && i < pets.Count; i++)
        {
            if (pets[i] != null && pets[i].useFlag == 1)
            {
                names.Add(pets[i].data.Name);
                targets.Add(i + 1);
            }
        }
        for (int i = 0; i < names.Count; i++)
        {
            // A button is created only when the list is longer than any list shown before; clones
            // are kept and reused.
            if (i >= m_Targets.Count)
            {
                m_Targets.Add(GameObject.Instantiate(m_Btn_Target.gameObject, m_Obj_List.transform).GetComponent<CustomButton>());
            }
            var btn = m_Targets[i];
            // Copied into a per-iteration local so each listener captures its own target.
            int target = targets[i];
            btn.gameObject.SetActive(true);
            btn.GetComponentInChildren<TextMeshProUGUI>().text = names[i];
            // Listeners from an earlier refresh are removed first, or one click would send several
            // selections.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() => OnSelect(target));
        }
        // Buttons left over from a longer earlier list are hidden, not destroyed.
        for (int i = names.Count; i < m_Targets.Count; i++)
        {
            m_Targets[i].gameObject.SetActive(false);
        }
    }

    public void OnSelect(int target)
    {
        // BACK uses the item at m_ItemIndex on the target; any other source sends the target
        // number as text in a select-object reply.
        if (m_From == SELECTPANEL_OPEN_FROM.BACK)
        {
            ItemManager.Instance.SendUseItemToTargetMessage(m_Type, m_ItemIndex, target, m_Uid);
        }
        else
        {
            RoleManager.Instance.SendSelectObj(m_Type, target.ToString(), "", "", m_Uid);
        }
        Close();
    }
}
