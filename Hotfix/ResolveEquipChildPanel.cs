/*
 * A UI child panel lets the player pick one piece of equipment and send a dismantle request for
 * it. Open stores the target uid and the server's dismantle info. OnShow then wires the
 * make-manager event and both buttons, loads the dismantle config table and resets the view. Both
 * the select panel's filter and OnSelectCallback accept only items whose data Index appears in
 * m_Info.Grid. A valid pick fills the yield item and cost from the config entry for that item's
 * Id. The resolve button sends the stored index, and a DISMANTLE event replaces uid and info and
 * resets the selection.
 */
using cfg;
using cfg.Item;
using DG.Tweening;
using Proto;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class ResolveEquipChildPanel : UIChild, IUIGeneral
{
    #region 模板方法

    public const string RESPATH = "assets/res/prefabs/ui/panels/makepanel/resolveequipchildpanel.prefab";

    public ReferenceCollector collector;
    public Com_Item m_Com_SelectItem;
    public Com_Item m_Com_ResolveItem;
    public Com_Money2 m_Com_Money2;
    public CustomButton m_Btn_Resolve;
    public Com_TipBtn m_Com_TipBtn;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null)
        {
            InitGeneralObjects(referenceCollector);
        }
    }

    /// <summary>
    /// Binding is by position: ReferenceMap slots 0 to 4 must hold the select item, resolve item,
    /// money widget, resolve button and tip button in that order, or the wrong object is bound.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Com_SelectItem = new Com_Item();
        m_Com_SelectItem.InitGeneralObjects(objs[0] as ExportUI);
        m_Com_ResolveItem = new Com_Item();
        m_Com_ResolveItem.InitGeneralObjects(objs[1] as ExportUI);
        m_Com_Money2 = new Com_Money2();
        m_Com_Money2.InitGeneralObjects(objs[2] as ExportUI);
        m_Btn_Resolve = objs[3] as CustomButton;
        m_Com_TipBtn = new Com_TipBtn();
        m_Com_TipBtn.InitGeneralObjects(objs[4] as ExportUI);
    }

    /// <summary>
    /// Each component is cleared before being nulled, so this must follow InitGeneralObjects;
    /// calling it twice would dereference null fields.
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Com_SelectItem.ClearGeneralObjects();
        m_Com_SelectItem = null;
        m_Com_ResolveItem.ClearGeneralObjects();
        m_Com_ResolveItem = null;
        m_Com_Money2.ClearGeneralObjects();
        m_Com_Money2 = null;
        m_Btn_Resolve = null;
        m_Com_TipBtn.ClearGeneralObjects();
        m_Com_TipBtn = null;
    }

    #endregion

    #region 变量
    /// <summary>
    /// 分解装备Uid
    /// </summary>
    private string m_Uid = default;

    /// <summary>
    /// 分解装备信息
    /// </summary>
    private Proto_SC_DismantleEquipment m_Info = null;

    /// <summary>
    /// 选择物品索引
    /// </summary>
    private int m_SelectIndex = default;

    /// <summary>
    /// 装备分解配置表
    /// </summary>
    private Dictionary<int, DismantleEquipmentConfig> m_Config = null;
    #endregion

    #region Open
    /// <summary>
    /// uid and info are stored before delegating to the base Open so that RefreshUI and the
    /// selection callbacks read the new values.
    /// </summary>
    public void Open(UIBase ui, Transform trans, string uid, Proto_SC_DismantleEquipment info)
    {
        m_Uid = uid;
        m_Info = info;
        Open(ui, trans);
    }
    #endregion

    #region 生命周期
    protected override void OnShow()
    {
        //监听事件
        TrustEventHandle(Manager<MakeManager>.Instance.OnEvent.Add(OnEvent));
        m_Btn_Resolve.onClick.AddListener(OnClickResolveEquipCallback);

        // The table is keyed by item config Id; OnSelectCallback indexes it directly, so an
        // equipment Id missing from the table throws KeyNotFoundException.
        m_Config = Manager<ConfigManager>.Instance.GetTbDismantleEquipmentConfig().DataMap;
        //选择物品按钮事件
        m_Com_SelectItem.m_Button.onClick.RemoveAllListeners();
        m_Com_SelectItem.m_Button.onClick.AddListener(OnClickSelectItemCallback);

        RefreshUI();
    }

    /// <summary>
    /// 界面销毁时
    /// </summary>
    protected override void OnDestroy()
    {
        m_Info = null;
    }
    #endregion

    #region 回调方法

    /// <summary>
    /// 事件
    /// </summary>
    private void OnEvent(MAKE_TYPE_EVENT type, object _obj)
    {
        if (type == MAKE_TYPE_EVENT.DISMANTLE)
        {
            // The payload is cast without a check, so DISMANTLE must always carry a
            // Proto_SC_DismantleEquipment. Its KUid and Grid replace the current ones, and the
            // reset means the player must pick again after each dismantle.
            Proto_SC_DismantleEquipment info = (Proto_SC_DismantleEquipment)_obj;
            m_Uid = info.KUid;
            m_Info = info;
            RefreshUI();
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshUI()
    {
        // -1 means nothing is selected; the resolve button only sends when the index is above -1.
        m_SelectIndex = -1;
        m_Com_SelectItem.SetAdd(true);
        m_Com_SelectItem.m_Txt_Name.text = string.Empty;

        m_Com_ResolveItem.SetEmpty(false);

        m_Com_Money2.collector.gameObject.SetActive(false);
    }

    /// <summary>
    /// 选择物品
    /// </summary>
    private void OnClickSelectItemCallback()
    {
        ItemSelectPanel panel = UIManager.GetUIPanel<ItemSelectPanel>();
        if (panel.eUIState != EUIState.Loading)
        {
            // The lambda filters each index into the item list for m_Uid. For example, with Grid
            // {3, 7}, an item whose Index is 7 passes, while Index 5 or a slot with null data
            // fails.
            panel.Open(m_Uid, "提 交", OnSelectCallback,
                (index) =>
                {
                    ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[index];
                    foreach (var grid in m_Info.Grid)
                    {
                        if (itemData.data != null && itemData.data.Index == grid)
                        {
                            return true;
                        }
                    }
                    return false;
                }, new Vector2(0f, 0f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), -1, false, false, null);
        }
    }

    /// <summary>
    /// 被选择装备回调
    /// </summary>
    /// <param name="selectIndex"></param>
    private void OnSelectCallback(int selectIndex)
    {
        m_SelectIndex = selectIndex;
        ItemData itemData = PlayerDataHolder.GetItemDatasFromUid(m_Uid)[selectIndex];
        // The filter check is repeated here. A match fills the displays and returns early, so the
        // code after the loop runs only when no grid entry matched.
        foreach (var grid in m_Info.Grid)
        {
            if (itemData.data != null && itemData.data.Index == grid)
            {
                //设置选择的物品
                m_Com_SelectItem.SetData(itemData, false, true, true);
                //设置消耗物品
                DismantleEquipmentConfig config = m_Config[itemData.data.Id];
                // Only the first entry of Items, and below of Cost, is shown; any further entries
                // are not displayed.
                m_Com_ResolveItem.SetDataById(config.Items[0].Id, config.Items[0].Count, false, true, true);
                // Listeners are cleared first so that repeated picks do not stack several tooltip
                // handlers on the yield item.
                m_Com_ResolveItem.m_Button.onClick.RemoveAllListeners();
                m_Com_ResolveItem.m_Button.onClick.AddListener(() =>
                {
                    Manager<ItemManager>.Instance.ShowItemTemplate(config.Items[0].Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false, 0);
                });
                //设置花费的货币
                m_Com_Money2.SetData(m_Uid, (PROTO_CURRENCY)m_Config[itemData.data.Id].Cost[0].Id, m_Config[itemData.data.Id].Cost[0].Count, "#8E460F", "#E16427");
                m_Com_Money2.collector.gameObject.SetActive(true);
                return;
            }
        }

        // An invalid pick clears the index, so resolving shows the select-first tip instead of
        // sending a stale index.
        m_SelectIndex = -1;
        Manager<NotifyManager>.Instance.Tip("请选择允许分解的装备", false);
    }

    /// <summary>
    /// 点击分解按钮
    /// </summary>
    private void OnClickResolveEquipCallback()
    {
        if (m_SelectIndex > -1)
        {
            // The index sent is the position in the uid's item list, the same index the select
            // panel passed back.
            Manager<MakeManager>.Instance.SendDismantleEquipment(m_Uid, "分解装备", m_SelectIndex);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("请先选择装备", false);
        }
    }
    #endregion
}
