/*
 * Drives a crafting sub-panel where the player picks an equipment suit from a recycled grid on the
 * left, sees its icon, cost and set-bonus effects, and binds the suit onto one chosen piece of
 * equipment. OnShow subscribes to MakeManager events, loads the suit list and selects entry 0.
 * Clicking a cell updates m_Index, redraws the right side and clears the chosen equipment. The
 * select slot opens ItemSelectPanel with a filter, and the inlay button sends the request through
 * MakeManager, asking for confirmation first when the item already carries suit flags. A Suit
 * event from MakeManager re-runs the selection for the current m_Index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using cfg.Item;

public class SuitEquipChildPanel : UIChild, IUIGeneral
{
    /// <summary>
    /// Prefab path handed to the UI system through GetResPath.
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/suitequipchildpanel.prefab";

    public ReferenceCollector collector;
    public Com_Item m_Com_Item;
    public LoopGridScroll m_GRoll_LeftView;
    public Com_Item m_Com_SelectItem;
    public Com_Item m_Com_SuitItem;
    public Com_Money2 m_Com_Money2;
    public CustomButton m_Btn_Inlay;
    public TMPro.TextMeshProUGUI m_Txt_TitleName;
    public ScrollRect m_Rollv_SuitRoot;
    public Com_EquipSuitTemplate m_Com_EquipSuitTemplate;
    public Com_TipBtn m_Com_TipBtn;

    private string m_Uid;

    private List<EquipSuitConfig> m_SuitConfig;
    private Dictionary<int, Com_Item> m_ItemDic;
    private List<Com_EquipSuitTemplate> m_SuitList;

    private int m_Index;
    private int m_SelectIndex;

    public string GetResPath() { return RESPATH; }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    /// <summary>
    /// Binds fields by fixed slot in ReferenceMap (0 to 9), so the prefab's reference order must
    /// match these indexes exactly; composite widgets get a new wrapper initialised from their
    /// ExportUI.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        m_Com_Item = new Com_Item();
        m_Com_Item.InitGeneralObjects(objs[0] as ExportUI);
        m_GRoll_LeftView = objs[1] as LoopGridScroll;
        m_Com_SelectItem = new Com_Item();
        m_Com_SelectItem.InitGeneralObjects(objs[2] as ExportUI);
        m_Com_SuitItem = new Com_Item();
        m_Com_SuitItem.InitGeneralObjects(objs[3] as ExportUI);
        m_Com_Money2 = new Com_Money2();
        m_Com_Money2.InitGeneralObjects(objs[4] as ExportUI);
        m_Btn_Inlay = objs[5] as CustomButton;
        m_Txt_TitleName = objs[6] as TMPro.TextMeshProUGUI;
        m_Rollv_SuitRoot = objs[7] as ScrollRect;
        m_Com_EquipSuitTemplate = new Com_EquipSuitTemplate();
        m_Com_EquipSuitTemplate.InitGeneralObjects(objs[8] as ExportUI);
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[9] as ExportUI);
    }

    /// <summary>
    /// Releases each wrapper's own references before dropping it; calling this twice would hit null
    /// wrappers.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_GRoll_LeftView = null;
        m_Com_SelectItem.ClearGeneralObjects();
        m_Com_SelectItem = null;
        m_Com_SuitItem.ClearGeneralObjects();
        m_Com_SuitItem = null;
        m_Com_Money2.ClearGeneralObjects();
        m_Com_Money2 = null;
        m_Btn_Inlay = null;
        m_Txt_TitleName = null;
        m_Rollv_SuitRoot = null;
        m_Com_EquipSuitTemplate.ClearGeneralObjects();
        m_Com_EquipSuitTemplate = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
    }

    /// <summary>
    /// Stores the uid first; it is later used for the cost display and for indexing the player's
    /// item list.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid)
    {
        m_Uid = uid;
        Open(ui, trans);
    }

    /// <summary>
    /// Listeners are removed before being added so that showing the panel again does not stack
    /// duplicate click handlers.
    /// </summary>
    protected override void OnShow()
    {
        TrustEventHandle(Manager<MakeManager>.Instance.OnEvent.Add(OnEvent));
        m_SuitConfig = Manager<MakeManager>.Instance.equipSuitConfigs;
        m_ItemDic = new Dictionary<int, Com_Item>();
        m_SuitList = new List<Com_EquipSuitTemplate>();
        m_GRoll_LeftView.OnCellValid = OnCellValidCallback;
        m_Com_SelectItem.m_Button.onClick.RemoveAllListeners();
        m_Com_SelectItem.m_Button.onClick.AddListener(OnClickSelectItemCallback);
        m_Btn_Inlay.onClick.RemoveAllListeners();
        m_Btn_Inlay.onClick.AddListener(OnClickInlayCallback);
        RefreshLetfUI();
    }

    /// <summary>
    /// Clears the cached cell wrappers and pooled effect templates created while the panel was
    /// shown.
    /// </summary>
    protected override void OnDestroy()
    {
        foreach (var item in m_ItemDic)
        {
            item.Value.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
        foreach (var item in m_SuitList)
        {
            item.ClearGeneralObjects();
        }
        m_SuitList.Clear();
        m_SuitList = null;
    }

    public void RefreshUI(string uid)
    {
        m_Uid = uid;
        RefreshLetfUI();
    }

    /// <summary>
    /// Only Suit events are handled; re-selecting m_Index redraws the right side and resets the
    /// chosen equipment.
    /// </summary>
    private void OnEvent(MAKE_TYPE_EVENT type, object _obj)
    {
        switch (type)
        {
            case MAKE_TYPE_EVENT.Suit:
                OnClcikItemCallback(m_Index);
                break;
        }
    }

    /// <summary>
    /// Reads entry 0 right after loading, so m_SuitConfig must hold at least one suit.
    /// </summary>
    private void RefreshLetfUI()
    {
        m_GRoll_LeftView.Load(m_SuitConfig.Count);
        OnClcikItemCallback(0);
    }

    /// <summary> 格子缓存回调 </summary>
    private void OnCellValidCallback(int rIndex, GameObject rObj)
    {
        // Cells are recycled by the grid, so one Com_Item wrapper is cached per GameObject
        // instance id and rebound to whichever rIndex the cell now shows.
        var objId = rObj.GetInstanceID();
        if (!m_ItemDic.ContainsKey(objId))
        {
            var item = new Com_Item();
            item.InitGeneralObjects(rObj);
            m_ItemDic.Add(objId, item);
        }
        var config = m_SuitConfig[rIndex];
        m_ItemDic[objId].SetSimpleData(config.Image);
        m_ItemDic[objId].m_Index = rIndex;
        m_ItemDic[objId].m_Txt_Name.gameObject.SetActive(true);
        m_ItemDic[objId].m_Txt_Name.text = config.Name;
        // Old listeners are dropped so a recycled cell only fires for its current rIndex; the
        // lambda captures rIndex for that reason.
        m_ItemDic[objId].m_Button.onClick.RemoveAllListeners();
        m_ItemDic[objId].m_Button.onClick.AddListener(() =>
        {
            OnClcikItemCallback(rIndex);
        });
        // Highlights the cell only if it matches the current selection, keeping the highlight
        // right when cells scroll back into view.
        m_ItemDic[objId].m_Obj_Select.gameObject.SetActive(m_Index == rIndex);
    }

    /// <summary> 左侧点击回调 </summary>
    private void OnClcikItemCallback(int rIndex)
    {
        m_Index = rIndex;
        // Only cached, currently bound cells are updated here; off-screen indexes get their
        // highlight when OnCellValidCallback rebinds them.
        foreach (var item in m_ItemDic.Values)
        {
            item.m_Obj_Select.gameObject.SetActive(item.m_Index == rIndex);
        }
        var config = m_SuitConfig[rIndex];
        m_Com_SelectItem.SetAdd(true);
        m_Com_SuitItem.SetSimpleData(m_SuitConfig[rIndex].Image);
        m_Com_SuitItem.m_Txt_Name.gameObject.SetActive(true);
        m_Com_SuitItem.m_Txt_Name.text = m_SuitConfig[rIndex].Name;
        // The cost shown is the second entry of Cost, so each suit config needs at least two cost
        // entries.
        m_Com_Money2.SetData(m_Uid, (PROTO_CURRENCY)config.Cost[1].Id, config.Cost[1].Count, "#8E460F", "#E16427");

        SetSuitData(config);
        // Clears the chosen equipment after every suit change, so the inlay button asks for a new
        // pick.
        m_SelectIndex = -1;
    }

    private void SetSuitData(EquipSuitConfig config)
    {
        // Maps loop index 0 to 6 onto SuitAttr2 to SuitAttr8, skipping empty attribute sets; for a
        // suit with only SuitAttr2 and SuitAttr4 filled, dataDic gets two entries.
        Dictionary<string, Dictionary<string, double>> dataDic = new Dictionary<string, Dictionary<string, double>>();
        for (int i = 0; i < 7; i++)
        {
            switch (i)
            {
                case 0:
                    if (config.SuitAttr2.Count > 0)
                        dataDic.TryAdd("二件套效果", config.SuitAttr2);
                    continue;
                case 1:
                    if (config.SuitAttr3.Count > 0)
                        dataDic.TryAdd("三件套效果", config.SuitAttr3);
                    continue;
                case 2:
                    if (config.SuitAttr4.Count > 0)
                        dataDic.TryAdd("四件套效果", config.SuitAttr4);
                    continue;
                case 3:
                    if (config.SuitAttr5.Count > 0)
                        dataDic.TryAdd("五件套效果", config.SuitAttr5);
                    continue;
                case 4:
                    if (config.SuitAttr6.Count > 0)
                        dataDic.TryAdd("六件套效果", config.SuitAttr6);
                    continue;
                case 5:
                    if (config.SuitAttr7.Count > 0)
                        dataDic.TryAdd("七件套效果", config.SuitAttr7);
                    continue;
                case 6:
                    if (config.SuitAttr8.Count > 0)
                        dataDic.TryAdd("八件套效果", config.SuitAttr8);
                    continue;
            }
        }
        var index = 0;
        foreach (var item in m_SuitList)
        {
            // Hides every pooled template first so templates left over from a suit with more
            // effect tiers do not stay visible.
            item.collector.gameObject.SetActive(false);
        }
        foreach (var item in dataDic)
        {
            Com_EquipSuitTemplate com;
            // Reuses pooled templates by position and clones the template object under the scroll
            // content only when the pool is too short; in the two-entry example, templates 0 and 1
            // are shown.
            if (m_SuitList.Count > index)
            {
                com = m_SuitList[index];
            }
            else
            {
                com = new Com_EquipSuitTemplate();
                var obj = GameObject.Instantiate(m_Com_EquipSuitTemplate.collector.gameObject, m_Rollv_SuitRoot.content);
                com.InitGeneralObjects(obj);
                m_SuitList.Add(com);
            }
            com.collector.gameObject.SetActive(true);
            com.SetData(item.Key, item.Value);
            index++;
        }
    }

    private void OnClickSelectItemCallback()
    {
        var blacklist = Manager<ConfigManager>.Instance.GetTbEquipSuitBlackConfig().BlackEquipList;
        var panel = UIManager.GetUIPanel<ItemSelectPanel>();
        // Opens the picker only if it is not already showing, avoiding a second Open on a visible
        // panel.
        if (panel.eUIState != EUIState.Show)
        {
            panel.Open(m_Uid, "提 交", OnSelectCallback, (index) =>
            {
                var data = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                // Filter passed to the picker: items with Type 23 or above, or whose Id is in the
                // suit blacklist, cannot be chosen.
                if (data.data.Type >= 23 || blacklist.ContainsKey(data.data.Id))
                    return false;
                return true;
            });
        }
    }

    private void OnSelectCallback(int selectIndex)
    {
        var blacklist = Manager<ConfigManager>.Instance.GetTbEquipSuitBlackConfig().BlackEquipList;
        var data = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[selectIndex];
        // Repeats the picker's filter so an item that breaks the rule is refused with a tip and
        // not stored.
        if (data.data.Type >= 23 || blacklist.ContainsKey(data.data.Id))
        {
            Manager<NotifyManager>.Instance.Tip("请选择正确的装备", false);
            return;
        }
        m_SelectIndex = selectIndex;
        m_Com_SelectItem.SetData(data, false, true);
    }

    private void OnClickInlayCallback()
    {
        // A value of -1 means no equipment is chosen yet, which is the state after every suit
        // change.
        if (m_SelectIndex > -1)
        {
            var data = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[m_SelectIndex];
            List<EquipSuitConfig> curSuitList = new List<EquipSuitConfig>();
            var suitDic = Manager<ConfigManager>.Instance.GetTbEquipSuitConfig().DataMap;
            // Bit i of SuitFlag1 marks suit id i+1 and bit j of SuitFlag2 marks id 33+j; SuitFlag1
            // = 5 (bits 0 and 2) gives ids 1 and 3, and ids missing from the table are skipped.
            for (int i = 0; i < 32; i++)
            {
                uint mask = (uint)(1 << i);
                if ((data.data.SuitFlag1 & mask) != 0)
                {
                    if (suitDic.ContainsKey(i + 1))
                        curSuitList.Add(suitDic[i + 1]);
                }
            }
            for (int i = 32; i < 64; i++)
            {
                uint mask = (uint)(1 << (i - 32));
                if ((data.data.SuitFlag2 & mask) != 0)
                {
                    if (suitDic.ContainsKey(i + 1))
                        curSuitList.Add(suitDic[i + 1]);
                }
            }
            // If the item already has a suit, the player confirms first; the prompt names only the
            // first suit found, and the request is sent from the confirm callback.
            if (curSuitList.Count > 0)
            {
                Manager<NotifyManager>.Instance.ShowMessageBox($"是否要替换<color=#5BA028>{curSuitList[0].Name}</color>套装?", "", () =>
                {
                    Manager<MakeManager>.Instance.SendSuitEquip(m_Uid, "激活套装", m_SelectIndex, m_SuitConfig[m_Index].Id);
                });
            }
            else
            {
                Manager<MakeManager>.Instance.SendSuitEquip(m_Uid, "激活套装", m_SelectIndex, m_SuitConfig[m_Index].Id);
            }
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("请选择装备", false);
        }
    }
}
